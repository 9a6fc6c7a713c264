/*
 * Converts the FDR configuration to and from a block in Data. The block holds a 16-bit control
 * word at bytes 0-1, two 64-byte regions at 2-129 that this class passes over, and a 16-bit
 * synchronization cycle value at bytes 130-131. Encoding starts from the control word already in
 * Data and changes only the bits for FDR enable, synchronization mode and direction, pendant
 * transfer and fault breakdown, then writes the word back with the cycle value; all other bits
 * keep what Data held. Decoding calls base.DecodeData, reads the same bits and the cycle value out
 * of Data and writes them into the model through ChangeFrom.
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
    /// Class that represents the FDR Section in the FDR Tab
    /// </summary>
    public class FDR : EtherNetSection
    {
        /// <summary>
        /// Passes all three arguments to EtherNetSection unchanged.
        /// </summary>
        public FDR(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {
        }

        /// <summary>
        /// Returns the configuration of the Section
        /// </summary>
        /// <returns>IConfiguration that represents  the configuration of the Section</returns>
        protected virtual IConfiguration GetConfiguration()
        {
            // When this returns null, EncodeData and DecodeData skip every read from and write to
            // the model.
            return this.deviceParametersModel.GetConfiguration("FDR");
        }

        /// <summary>
        /// Encodes the data from Device Configuration
        /// </summary>
        /// <param name="datatoEncode">handler to encoded data</param>
        public override void EncodeData(ref byte[] datatoEncode)
        {
            // Builds the section bytes into the data field first, so base.EncodeData runs on the
            // updated bytes.
            this.EncodeData();
            base.EncodeData(ref datatoEncode);
        }

        /// <summary>
        /// Does a read-modify-write of the control word and the cycle value and returns the data
        /// field afterwards. It can be called on its own, without the base.EncodeData step.
        /// </summary>
        public byte[] EncodeData()
        {
            byte[] controlConfData = new byte[2];
            byte[] synchrnizationCycleTimerData = new byte[2];

            int start = 0;
            // The control word already in Data is the starting point, so bits not handled below
            // keep their previous values.
            Array.Copy(this.Data, start, controlConfData, 0, controlConfData.Length);
            start += 2;
            // Skips the two 64-byte regions, so the cycle value is read at offset 130.
            start += 64;
            start += 64;

            var bitArrayvalue = new BitArray(controlConfData);
            Array.Copy(this.Data, start, synchrnizationCycleTimerData, 0, synchrnizationCycleTimerData.Length);
            // If AutomaticSynchroCycle is missing or fails to parse, these reversed bytes are the
            // ones later swapped and written back.
            Array.Reverse(synchrnizationCycleTimerData);
            ushort synchroCycle = System.BitConverter.ToUInt16(this.Data, start);

            // BitArray indices: 5 direction, 6 pendant transfer, 8 fault breakdown, 15 FDR enable.
            // Index 15 is the top bit of the second control byte.
            ushort synchroModeBit1 = 5;
            ushort pedentasynchroModeBit3 = 6;
            ushort faultBreakdownPos = 8;
            ushort enableFdrBit = 15;
            IConfiguration fdrConfiguration = this.GetConfiguration();
            if (fdrConfiguration is not null)
            {
                IParameter enableFdrParameter = fdrConfiguration.GetParameter("EnableFDR");
                IParameter synchroModeParameter = fdrConfiguration.GetParameter("SynchroMode");
                IParameter synchroDirectionParameter = fdrConfiguration.GetParameter("SynchroDirection");
                IParameter transferConfParameter = fdrConfiguration.GetParameter("TransferConfiguration");
                IParameter faultBreakDownParameter = fdrConfiguration.GetParameter("FaultBreakDown");
                IParameter automaticSynchroCycleParameter = fdrConfiguration.GetParameter("AutomaticSynchroCycle");

                //Pendant configuration is mandatory so default value has to enable pedentaSynchroMode bit
                bitArrayvalue[pedentasynchroModeBit3] = true;

                if(enableFdrParameter is not null)
                {
                    IExtendedAttribute enableFdrValueAttribute = enableFdrParameter.GetAttribute("Value");
                    // Only the exact strings DISABLE and ENABLE change bit 15; any other value
                    // leaves the bit as read from Data.
                    if(enableFdrValueAttribute is not null && enableFdrValueAttribute.AsString() == "DISABLE")
                    {
                        bitArrayvalue[enableFdrBit] = false;
                    }
                    else if (enableFdrValueAttribute is not null && enableFdrValueAttribute.AsString() == "ENABLE")
                    {
                        bitArrayvalue[enableFdrBit] = true;
                    }
                }

                // Sets bits 2 and 3 through the virtual helper, so a derived class can change how
                // the mode is encoded.
                this.EncodeSynchrnizationMode(synchroModeParameter, ref bitArrayvalue);
                if (synchroDirectionParameter is not null)
                {
                    IExtendedAttribute synchroDirectionValueAttribute = synchroDirectionParameter.GetAttribute("Value");
                    if (synchroDirectionValueAttribute is not null)
                    {
                        // STD clears bit 5 and DTS sets it; any other string leaves the bit as
                        // read from Data.
                        if(synchroDirectionValueAttribute.AsString()== "STD")
                        {
                            bitArrayvalue[synchroModeBit1] = false;
                        }
                        else if (synchroDirectionValueAttribute.AsString() == "DTS")
                        {
                            bitArrayvalue[synchroModeBit1] = true;
                        }
                    }
                }
                if (faultBreakDownParameter is not null)
                {
                    IExtendedAttribute faultBreakDownValueAttribute = faultBreakDownParameter.GetAttribute("Value");
                    if (faultBreakDownValueAttribute is not null)
                    {
                        bitArrayvalue[faultBreakdownPos] = faultBreakDownValueAttribute.AsBoolean();
                    }
                }
                if (automaticSynchroCycleParameter is not null)
                {
                    IExtendedAttribute automaticSynchroCycleValueAttribute = automaticSynchroCycleParameter.GetAttribute("Value");
                    if (automaticSynchroCycleValueAttribute is not null)
                    {
                        // A value that does not parse as 0 to 65535 leaves the cycle bytes as
                        // copied from Data. Example: 300 is 0x012C; GetBytes on a little-endian
                        // host gives 2C 01, and the reverse turns it into 01 2C, high byte first.
                        if(ushort.TryParse(automaticSynchroCycleValueAttribute.AsString(), out ushort automaticSynchroCycleValue))
                        {
                            synchroCycle = automaticSynchroCycleValue;
                            synchrnizationCycleTimerData = BitConverter.GetBytes(synchroCycle);
                            if (BitConverter.IsLittleEndian)
                            {
                                Array.Reverse(synchrnizationCycleTimerData);
                            }
                        }
                    }
                }
                // Example: FDR enabled, periodic mode, DTS and fault breakdown on, plus the forced
                // bit 6. Indices 2, 5 and 6 give 0x64 in the first byte, and indices 8 and 15 give
                // 0x81 in the second.
                bitArrayvalue.CopyTo(controlConfData, 0);
                // SwapAlternateBytes is applied to the cycle bytes only when a configuration
                // exists; the control word is not swapped.
                this.SwapAlternateBytes(synchrnizationCycleTimerData);
            }

            start = 0;
            // Writes at the same offsets as the reads above: control word at 0-1 and cycle value
            // at 130-131. Bytes 2-129 are not touched.
            Array.Copy(controlConfData, 0, this.data, start, controlConfData.Length);
            start += controlConfData.Length;
            start += 64;
            start += 64;
            Array.Copy(synchrnizationCycleTimerData, 0, this.data, start, synchrnizationCycleTimerData.Length);

            return this.data;
        }

        /// <summary>
        /// Encodes the Synchronization Mode part of the section
        /// </summary>
        /// <param name="synchroModeParameter">Input Synchronization mode</param>
        /// <param name="confControlBitArray">Resultant Synchronization encoded data</param>
        protected virtual void EncodeSynchrnizationMode(IParameter synchroModeParameter, ref BitArray confControlBitArray)
        {
            // The mode uses two bits: index 2 for periodic and index 3 for pendant. Exactly one of
            // them is set whenever the Value attribute exists.
            ushort synchroModeBit0 = 2;
            ushort synchroModeBit2 = 3;

            if (synchroModeParameter is not null)
            {
                IExtendedAttribute synchroModeValueAttribute = synchroModeParameter.GetAttribute("Value");
                if (synchroModeValueAttribute is not null)
                {
                    bool periodicSynchroModeBit0 = false;
                    bool pedentaSynchroModebit2 = false;

                    // AsBoolean true selects periodic and false selects pendant. A missing
                    // parameter or attribute leaves both bits as read from Data.
                    if (synchroModeValueAttribute.AsBoolean())
                    {
                      //Periodic Mode------  Pendent Mode
                        periodicSynchroModeBit0 = true;
                        pedentaSynchroModebit2 = false;
                    }
                    else //Pendent Mode Mode
                    {
                       //Periodic Mode-------- Pendent Mode
                        periodicSynchroModeBit0 = false;
                        pedentaSynchroModebit2 = true;

                    }

                    confControlBitArray[synchroModeBit0] = periodicSynchroModeBit0;
                    confControlBitArray[synchroModeBit2]= pedentaSynchroModebit2;
                }
            }
        }

        /// <summary>
        /// Runs base.DecodeData first, then reads the control word at offset 0 and the cycle value
        /// at offset 130 of Data.
        /// </summary>
        public override void DecodeData(ref byte[] uploadedData)
        {
            base.DecodeData(ref uploadedData);
            byte[] controlconfdata = new byte[2];
            byte[] synchrnizationcycletimerdata = new byte[2];
            int start = 0;

            Array.Copy(this.Data, start, controlconfdata, 0, controlconfdata.Length);
            start += 2;
            start += 64;
            start += 64;

            // Same bit indices as EncodeData; index 0 is the lowest bit of Data[0].
            var bitarrayvalue = new BitArray(controlconfdata);

            Array.Copy(this.Data, start, synchrnizationcycletimerdata, 0, synchrnizationcycletimerdata.Length);
            // The cycle is read with BitConverter.ToUInt16 in host byte order from bytes 130 and
            // 131; no reverse or swap step is applied here.
            ushort synchroCyle = System.BitConverter.ToUInt16(this.Data, start);

            // Decode reads the direction from bit 5 and the pendant transfer from bit 6, as
            // encode writes and forces them, and the acyclic transfer from bit 4.
            ushort acyclicTransferBit = 4;
            ushort synchroModeBit1 = 5;
            ushort pedentasynchroModeBit3 = 6;
            ushort faultBreakdownPos = 8;
            ushort enableFdrBit = 15;

            IConfiguration fdrConfiguration = this.GetConfiguration();

            if (fdrConfiguration is not null)
            {
                IParameter enableFdrParameter = fdrConfiguration.GetParameter("EnableFDR");
                IParameter synchroModeParameter = fdrConfiguration.GetParameter("SynchroMode");
                IParameter synchroDirectionParameter = fdrConfiguration.GetParameter("SynchroDirection");
                IParameter transferConfParameter = fdrConfiguration.GetParameter("TransferConfiguration");
                IParameter faultBreakDownParameter = fdrConfiguration.GetParameter("FaultBreakDown");
                IParameter automaticSynchroCycleParameter = fdrConfiguration.GetParameter("AutomaticSynchroCycle");
                
                if(enableFdrParameter is not null)
                {
                    IExtendedAttribute enableFdrValueAttribute = enableFdrParameter.GetAttribute("Value");
                    if(enableFdrValueAttribute is not null)
                    {
                        // Bit 15 is written to EnableFDR as a bool.
                        enableFdrValueAttribute.ChangeFrom(this, bitarrayvalue[enableFdrBit], true);
                    }
                }

                // Bits 2 and 3 are read by the virtual helper.
                this.DecodeSynchronizationMode(synchroModeParameter, ref bitarrayvalue);
                if (synchroDirectionParameter is not null)
                {
                    IExtendedAttribute synchroDirectionValueAttribute = synchroDirectionParameter.GetAttribute("Value");
                    if (synchroDirectionValueAttribute is not null)
                    {
                        // Direction is written as an integer: 1 when bit 5 is set, 0 otherwise.
                        synchroDirectionValueAttribute.ChangeFrom(this, bitarrayvalue[synchroModeBit1] 
                                                                        == true ? 1 : 0, true);
                    }
                }
                if (transferConfParameter is not null)
                {
                    IExtendedAttribute transferConfValueAttribute = transferConfParameter.GetAttribute("Value");
                    if (transferConfValueAttribute is not null)
                    {
                        var acyclicTransConf = bitarrayvalue[acyclicTransferBit];
                        // Bit 6 takes priority over bit 4. When neither is set,
                        // TransferConfiguration keeps its current value.
                        if (bitarrayvalue[pedentasynchroModeBit3])
                        {
                            transferConfValueAttribute.ChangeFrom(this, 0, true);
                        }
                        else if (acyclicTransConf)
                        {
                            transferConfValueAttribute.ChangeFrom(this, 1, true);
                        }
                    }
                }
                if (faultBreakDownParameter is not null)
                {
                    IExtendedAttribute faultBreakDownValueAttribute = faultBreakDownParameter.GetAttribute("Value");
                    if (faultBreakDownValueAttribute is not null)
                    {
                        // Fault breakdown is bit 8, written as a bool.
                        var faultBreakValue = bitarrayvalue[faultBreakdownPos];
                        faultBreakDownValueAttribute.ChangeFrom(this, faultBreakValue, true);
                    }
                }
                if (automaticSynchroCycleParameter is not null)
                {
                    IExtendedAttribute automaticSynchroCycleValueAttribute = automaticSynchroCycleParameter.GetAttribute("Value");
                    if (automaticSynchroCycleValueAttribute is not null)
                    {
                        // Passes the ushort read from bytes 130-131 unchanged.
                        automaticSynchroCycleValueAttribute.ChangeFrom(this, synchroCyle, true);
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the Synchronization Mode received as part of the section
        /// </summary>
        /// <param name="synchroModeParameter">Recieved Synchronization mode</param>
        /// <param name="confControlBitArray">Decoded configured data</param>
        protected virtual void DecodeSynchronizationMode(IParameter synchroModeParameter, ref BitArray confControlBitArray)
        {
            // Same indices that EncodeSynchrnizationMode writes: 2 for periodic, 3 for pendant.
            ushort synchroModeBit0 = 2;
            ushort synchroModeBit1 = 3;
            
            if (synchroModeParameter is not null)
            {
                IExtendedAttribute periodicmodeValueAttribute = synchroModeParameter.GetAttribute("Value");
                if (periodicmodeValueAttribute is not null)
                {
                    bool periodicsynchroModbit0 = confControlBitArray[synchroModeBit0];
                    bool pedentasynchroModebit2 = confControlBitArray[synchroModeBit1];
                    // Bit 2 alone gives true (periodic) and bit 3 alone gives false (pendant). If
                    // both are set or both are clear, SynchroMode is left unchanged. The single &
                    // on two bools gives the same result as &&, without short-circuiting.
                    if(!pedentasynchroModebit2 & periodicsynchroModbit0)
                    {
                        periodicmodeValueAttribute.ChangeFrom(this, true, true);
                    }
                    else if(pedentasynchroModebit2 && !periodicsynchroModbit0)
                    {
                        periodicmodeValueAttribute.ChangeFrom(this, false, true);
                    }
                }
            }
        }
    }
}
