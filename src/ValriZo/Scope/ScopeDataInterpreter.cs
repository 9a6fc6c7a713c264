/*
 * Parses a big-endian binary scope trace record into a header, per-channel address settings,
 * trigger settings, user data values, four predefined values and the sample points of every
 * channel. Interprete walks the byte array front to back through one shared cursor that each Read
 * helper advances, so the order of the reads is the record layout itself. The results are exposed
 * through read-only properties and are meaningful only while DataValid is true; each call to
 * Interprete clears them before parsing again. GetInterpreterDiagnostic turns the parsed state
 * into readable text lines.
 */
using System;
using System.Collections.Generic;

namespace ValriZo.Scope
{
    /// <summary>
    ///  class ScopeDataInterpreter
    ///  TRACE_DATA_RECORD_FOR_FORTIS_V10_00_01 specific interpreter
    /// </summary>
    public class ScopeDataInterpreter
    {
        /// <summary>
        /// enumaration for bit configuration
        /// </summary>
        public enum BitConfiguration
        {
            /// <summary>
            /// Chosen when bit 0x01 of a parameter's flag byte is clear; such values and samples
            /// take two bytes in the record, and _32Bit ones take four.
            /// </summary>
            _16Bit = 0,
            _32Bit = 1
        }

        /// <summary>
        /// enumaration for signed configuration
        /// </summary>
        public enum SignedConfiguration
        {
            /// <summary>
            /// Taken from bit 0x02 of the flag byte; it is only recorded and reported, and the Read
            /// helpers do not apply it to the stored values.
            /// </summary>
            unsigned = 0,
            signed = 1
        }

        /// <summary>
        /// enumaration for cpu configuration
        /// </summary>
        public enum CpuConfiguration
        {
            /// <summary>
            /// Taken from the CPU byte of a parameter header; any byte other than 0 or 1 falls back
            /// to ARM.
            /// </summary>
            ARM = 0,
            DSP = 1
        }

        /// <summary>
        /// enumaration for adress configuration
        /// </summary>
        public enum AdressConfiguration
        {
            /// <summary>
            /// Taken from bit 0x10 of the flag byte; it decides whether the next four bytes hold a
            /// 16-bit logical address plus two ignored bytes, or a 32-bit physical address.
            /// </summary>
            logical = 0,
            physical = 1
        }

        /// <summary>
        /// structs for trace parameter adress configuration 
        /// </summary>
        public struct ParameterAdressConfiguration
        {
            /// <summary>
            /// Built from six record bytes: a CPU byte, a flag byte and four address bytes.
            /// </summary>
            public BitConfiguration BitConfig;

            public SignedConfiguration SignedConfig;

            public AdressConfiguration AdressConfig;

            public CpuConfiguration CpuConfig;

            /// <summary>
            /// Only one of the two addresses is filled, chosen by AdressConfig; the other stays 0.
            /// </summary>
            public uint LogicalAdress;

            public uint PhysicalAdress;
        };

        /// <summary>
        /// struct for scope channel
        /// </summary>
        public struct Channel
        {
            public ParameterAdressConfiguration Config;

            /// <summary>
            /// Sized to NumberOfPointsPerChannel when the channel is created and filled later in
            /// the sample block; 16-bit samples are zero-extended into uint.
            /// </summary>
            public uint[] Points;
        };

        /// <summary>
        /// struct for scope trigger and picturing parameters
        /// </summary>
        public struct Trigger
        {
            public ParameterAdressConfiguration Config;

            /// <summary>
            /// The trigger fields after Config appear in the record in this order: five 32-bit
            /// values, an operation byte, one skipped byte, the delay and the position.
            /// </summary>
            public uint SamplingTime;

            public uint TriggerMask1;

            public uint TriggerMask2;

            public uint TriggerValue1;

            public uint TriggerValue2;

            public byte TriggerOperation;

            /// <summary>
            /// The only signed field in the record, read through ReadInt16, so for example bytes FF
            /// FE give -2.
            /// </summary>
            public Int16 TriggerDelay;

            public ushort TriggerPositionInTable;
        };

        /// <summary>
        /// struct for the User datas
        /// </summary>
        public struct UserData
        {
            public ParameterAdressConfiguration Config;

            /// <summary>
            /// Holds two or four bytes depending on Config.BitConfig; a 16-bit value is
            /// zero-extended.
            /// </summary>
            public uint ParameterValue;
        };

        /// <summary>
        /// The setter keeps the caller's array reference without copying it, and the parameterless
        /// Interprete parses whatever array is set at that moment.
        /// </summary>
        private byte[] _scopeData; // scope file

        /// <summary>
        /// accessor to scope file
        /// </summary>
        public byte[] ScopeFile
        {
            get
            {
                return _scopeData;
            }
            set
            {
                _scopeData = value;
            }
        }

        /// <summary>
        /// Shared read cursor: every Read helper reads at this offset and moves it past the bytes
        /// consumed, and the skipped padding bytes are passed by incrementing it directly.
        /// </summary>
        private int _index; // current byte index in scope file

        private bool _dataValid; // data valid flag

        /// <summary>
        /// True only when the parse reached the end of the sample block without an exception.
        /// </summary>
        public bool DataValid
        {
            get
            {
                return _dataValid;
            }
        }
        /// <summary>
        /// Must be at least 10 for a parse to go on; a lower value ends the parse as invalid.
        /// </summary>
        private byte _versionOfFastScopeTraceFile; // scope file version

        public byte VersionOfFastScopeTraceFile
        {
            get
            {
                return _versionOfFastScopeTraceFile;
            }
        }

        private byte _numberOfChannels; // number of scope channels

        public byte NumberOfChannels
        {
            get
            {
                return _numberOfChannels;
            }
        }

        private ushort _numberOfPointsPerChannel; // number of points per scope channels

        public ushort NumberOfPointsPerChannel
        {
            get
            {
                return _numberOfPointsPerChannel;
            }
        }

        /// <summary>
        /// Channel is a struct, so the list stores copies, but each copy shares its Points array
        /// with the original, which lets the sample loop fill points in place.
        /// </summary>
        private List<Channel> _channels; // channels informations and datas

        public List<Channel> Channels
        {
            get
            {
                return _channels;
            }
        }

        private Trigger _trigger; // trigger informations

        public Trigger TriggerConfiguration
        {
            get
            {
                return _trigger;
            }
        }

        private byte _numberOfUserData; // number of User datas

        public byte NumberOfUserData
        {
            get
            {
                return _numberOfUserData;
            }
        }

        private List<UserData> _userDatas; // user datas configuration and datas

        public List<UserData> UserDatas
        {
            get
            {
                return _userDatas;
            }
        }

        /// <summary>
        /// The number of 16-bit values read into _DFx right after the user data.
        /// </summary>
        private const uint NUMBER_OF_PREDEFINED_DATA = 4; // number if predefined data

        private List<ushort> _DFx; // predefined DFx 

        public List<ushort> PredefinedWhenTriggerOccurs
        {
            get
            {
                return _DFx;
            }
        }

        /// <summary>
        /// One 16-bit value read right after the four predefined values and before the samples.
        /// </summary>
        private ushort _powerElapsedTime; // predefined PowerElapsedTime

        /// <summary>
        /// PowerElapsedTime predefined value
        /// </summary>
        public ushort PowerElapsedTime
        {
            get
            {
                return _powerElapsedTime;
            }
        }

        /// <summary>
        /// Byte offset where the samples start, equal to 48 + 6 × channels + user data bytes; for
        /// example two channels and no user data put it at 60.
        /// </summary>
        private int _startIndexForChannelPoints; // index in file of start of channel datas

        /// <summary>
        /// default constructor
        /// </summary>
        public ScopeDataInterpreter()
        {
            // Gives the same starting state as the reset in Interprete, so the list properties are
            // empty rather than null before any parse.
            _index = 0;
            _dataValid = false;
            _numberOfChannels = 0;
            _numberOfPointsPerChannel = 0;
            _numberOfUserData = 0;
            _channels = new List<Channel>();
            _trigger = new Trigger();
            _userDatas = new List<UserData>();
            _DFx = new List<ushort>();
        }

        /// <summary>
        /// Interpret method with scope file as parameters
        /// </summary>
        /// <param name="bytearray">scope file content</param>
        /// <returns>true if operation is valid</returns>
        public bool Interprete(byte[] bytearray)
        {
            // Stores the array first because the parameterless overload reads only from ScopeFile.
            ScopeFile = bytearray;
            return Interprete();
        }

        /// <summary>
        /// Interpret method using previously set scope file
        /// </summary>
        /// <returns>true if operation is valid</returns>
        public bool Interprete()
        {
            // reset the parser to initial state
            _index = 0;
            // Clears every result and rewinds the cursor so that a failed or repeated parse never
            // mixes in values from an earlier record.
            _dataValid = false;

            _numberOfChannels = 0;
            _numberOfPointsPerChannel = 0;
            _numberOfUserData = 0;

            _channels = new List<Channel>();
            _trigger = new Trigger();

            _userDatas = new List<UserData>();
            _DFx = new List<ushort>();

            // verify if data is valid
            if (_scopeData == null)
            {
                // With no record set, nothing is read and the result is invalid.
                _dataValid = false;
                return _dataValid;
            }

            // interpret scope file
            try
            {
                // VersionOfFastScopeTraceFile ; uchar8
                _versionOfFastScopeTraceFile = ReadUInt8();

                // verify the scope file integrity with version                        
                if (_versionOfFastScopeTraceFile < 10)
                {
                    // bad version, early return with error
                    _dataValid = false;
                    // Only the version has been read at this point; the other fields stay in their
                    // reset state.
                    return _dataValid;
                }

                // NumberOfChannel ; uchar8 
                _numberOfChannels = ReadUInt8();

                // NumberOfPointsPerChannel ; ushort16 
                _numberOfPointsPerChannel = ReadUInt16();

                // Channels Informations
                for (int i = 0; i < _numberOfChannels; ++i)
                {
                    // Each channel header takes six bytes, and channel order here fixes the order
                    // of samples in the sample block.
                    Channel ch = new Channel();
                    ch.Points = new uint[_numberOfPointsPerChannel];
                    ch.Config = ReadParameterAdressConfiguration();
                    // Inserting at index i on a list that already holds i items appends, so this
                    // keeps the file order.
                    _channels.Insert(i, ch);
                }

                // Trigger Informations
                _trigger.Config = ReadParameterAdressConfiguration();

                // SamplingTime ; ulong32
                _trigger.SamplingTime = ReadUInt32();

                // TriggerMask1 ; ulong32
                _trigger.TriggerMask1 = ReadUInt32();

                // TriggerMask2 ; ulong32
                _trigger.TriggerMask2 = ReadUInt32();

                // TriggerValue1 ; ulong32
                _trigger.TriggerValue1 = ReadUInt32();

                // TriggerValue2 ; ulong32
                _trigger.TriggerValue2 = ReadUInt32();

                // TriggerOperation ; uchar8
                _trigger.TriggerOperation = ReadUInt8();

                // Dummy ; uchar8
                _index++;

                // TriggerDelay ; sshort16
                _trigger.TriggerDelay = ReadInt16();
                
                // TriggerPositionInTable ; ushort16
                _trigger.TriggerPositionInTable = ReadUInt16();

                // NumberOfUserData ; uchar8
                _numberOfUserData = ReadUInt8();

                // Dummy ; uchar8
                _index++;

                // Userdatas configurations and datas in file.
                for (int i = 0; i < _numberOfUserData; ++i)
                {
                    // Each user data entry is a six-byte header followed by a two- or four-byte
                    // value, chosen by that entry's own bit flag, so entries can differ in length.
                    UserData custom = new UserData();
                    custom.Config = ReadParameterAdressConfiguration();

                    if (custom.Config.BitConfig == BitConfiguration._16Bit)
                    {
                        // ParameterValue ; ushort16
                        custom.ParameterValue = ReadUInt16();
                    }
                    else if (custom.Config.BitConfig == BitConfiguration._32Bit)
                    {
                        // ParameterValue ; ulong32
                        custom.ParameterValue = ReadUInt32();
                    }

                    // The user data list keeps the order in which the entries appear in the
                    // record.
                    _userDatas.Add(custom);
                }

                // Dfx Informations
                for (int i = 0; i < NUMBER_OF_PREDEFINED_DATA; ++i)
                {
                    // ushort16
                    _DFx.Insert(i, ReadUInt16());
                }

                // PowerElapsedTime ; ushort16
                _powerElapsedTime = ReadUInt16();

                // StartIndexForChannelPoints
                _startIndexForChannelPoints = _index;

                // Traces
                for (int i = 0; i < _numberOfPointsPerChannel; ++i)
                {
                    // Samples are interleaved: for each point index there is one sample per
                    // channel, in channel order; with one 16-bit and one 32-bit channel and 3
                    // points the block is 3 × (2 + 4) = 18 bytes. The foreach copy of the struct
                    // still writes into the shared Points array.
                    foreach (Channel ch in _channels)
                    {
                        // The flag bit gives BitConfig only these two values, so one of the
                        // branches always runs.
                        if (ch.Config.BitConfig == BitConfiguration._16Bit)
                        {
                            // Samples ; ushort16
                            ch.Points[i] = ReadUInt16();
                        }
                        else if (ch.Config.BitConfig == BitConfiguration._32Bit)
                        {
                            // Samples ; ulong32
                            ch.Points[i] = ReadUInt32();
                        }
                    }
                }

                // Reached only when every read stayed inside the array; bytes after the last
                // sample are not checked.
                _dataValid = true;
            }
            catch (Exception)
            {
                // Something went wrong during the scope file interpretation,
                // This scope data is not valid, Do nothing.
                _dataValid = false;
            }

            // A read past the end throws from Array.Copy or the array indexer, and that exception
            // is caught above and gives false here.
            return _dataValid;
        }

        /// <summary>
        /// Builds a text dump of the last parse; when DataValid is false it holds only the banner
        /// lines and the DataValid line.
        /// </summary>
        public List<string> GetInterpreterDiagnostic()
        {
            List<string> diags = new List<string>();

            int channelNumber = 1;

            diags.Add("*********************************************************");
            diags.Add("***** ScopeDataInterpreter Diagnostic start *************");
            diags.Add("*********************************************************");
            diags.Add("DataValid: " + DataValid);

            if (!DataValid)
            {
                diags.Add("*********************************************************");
                diags.Add("***** ScopeDataInterpreter Diagnostic end ***************");
                diags.Add("*********************************************************");

                return diags;
            }

            diags.Add("ScopeFile version: " + VersionOfFastScopeTraceFile);
            // DataValid being true means a record was set, so ScopeFile is not null here.
            diags.Add("ScopeFile size: " + ScopeFile.Length);

            diags.Add("***** Channels *****");
            diags.Add("Number of channels: " + NumberOfChannels);
            diags.Add("Number of points per channel: " + NumberOfPointsPerChannel);

            // compute size in bytes of points of each channel
            int sizeOfchannelPoints = 0;
            // Adds up bytes per point across all channels, 4 for 32-bit and 2 for 16-bit, so
            // multiplying by the point count gives the sample block size, for example (2 + 4) × 3
            // = 18.
            foreach (Channel ch in Channels)
            {
                // Both placeholders print the enum name, because formatting an enum value gives
                // the same text as Enum.GetName.
                diags.Add(string.Format(" Channel{0} is {1} -> [{2}]", channelNumber, Enum.GetName(typeof(BitConfiguration), ch.Config.BitConfig), ch.Config.BitConfig));
                diags.Add(string.Format(" Channel{0} is {1} -> [{2}]", channelNumber, Enum.GetName(typeof(SignedConfiguration), ch.Config.SignedConfig), ch.Config.SignedConfig));
                diags.Add(string.Format(" Channel{0} is {1} -> [{2}]", channelNumber, Enum.GetName(typeof(AdressConfiguration), ch.Config.AdressConfig), ch.Config.AdressConfig));
                // The CPU is reported only for physical addresses, matching the parse, which
                // stores only one of the two addresses.
                if (ch.Config.AdressConfig == AdressConfiguration.logical)
                {
                    diags.Add(string.Format(" Channel{0} logical adress is [{1}]", channelNumber, ch.Config.LogicalAdress));
                }
                else
                {
                    diags.Add(string.Format(" Channel{0} physical adress is [{1}]", channelNumber, ch.Config.PhysicalAdress));
                    diags.Add(string.Format(" Channel{0} is on CPU: {1} -> [{2}]", channelNumber, Enum.GetName(typeof(CpuConfiguration), ch.Config.CpuConfig), ch.Config.CpuConfig));
                }
                if (ch.Config.BitConfig == BitConfiguration._32Bit)
                {
                    sizeOfchannelPoints += 4;
                }
                else
                {
                    sizeOfchannelPoints += 2;
                }
                channelNumber++;
            }
            diags.Add("StartIndexForChannelpoints: " + _startIndexForChannelPoints);
            diags.Add("Number of bytes for all channel points: " + (sizeOfchannelPoints * NumberOfPointsPerChannel));

            diags.Add("***** Parameter Values associated to the Trigger event *****");
            diags.Add(string.Format("predefined Power Elapsed Time value [{0}] ", PowerElapsedTime));
            // The same counter is reused as a 1-based label for the four predefined values.
            channelNumber = 1;
            foreach (ushort value in PredefinedWhenTriggerOccurs)
            {
                diags.Add(string.Format("predefined Dfx{0} value [{1}] (PredefinedWhenTriggerOccurs)", channelNumber, value));
                channelNumber++;
            }

            diags.Add("Number of UserData : " + NumberOfUserData);
            // The counter restarts at 1 for the user data labels.
            channelNumber = 1;
            foreach (UserData ud in UserDatas)
            {
                diags.Add(string.Format(" UserData{0} is {1} -> [{2}]", channelNumber, Enum.GetName(typeof(BitConfiguration), ud.Config.BitConfig), ud.Config.BitConfig));
                diags.Add(string.Format(" UserData{0} is {1} -> [{2}]", channelNumber, Enum.GetName(typeof(SignedConfiguration), ud.Config.SignedConfig), ud.Config.SignedConfig));
                diags.Add(string.Format(" UserData{0} is {1} -> [{2}]", channelNumber, Enum.GetName(typeof(AdressConfiguration), ud.Config.AdressConfig), ud.Config.AdressConfig));
                if (ud.Config.AdressConfig == AdressConfiguration.logical)
                {
                    diags.Add(string.Format(" UserData{0} logical adress is [{1}]", channelNumber, ud.Config.LogicalAdress));
                }
                else
                {
                    diags.Add(string.Format(" UserData{0} physical adress is [{1}]", channelNumber, ud.Config.PhysicalAdress));
                    diags.Add(string.Format(" UserData{0} is on CPU: {1} -> [{2}]", channelNumber, Enum.GetName(typeof(CpuConfiguration), ud.Config.CpuConfig), ud.Config.CpuConfig));
                }

                // Shows the raw zero-extended value, whatever the entry's signed flag is.
                diags.Add(string.Format(" UserData{0} value is [{1}]", channelNumber, ud.ParameterValue));

                channelNumber++;
            }

            diags.Add("***** Trigger *****");

            // The trigger format strings begin at {1}, so the counter passed as the first argument
            // is not printed.
            diags.Add(string.Format("Trigger is {1} -> [{2}]", channelNumber, Enum.GetName(typeof(BitConfiguration), TriggerConfiguration.Config.BitConfig), TriggerConfiguration.Config.BitConfig));
            diags.Add(string.Format("Trigger is {1} -> [{2}]", channelNumber, Enum.GetName(typeof(SignedConfiguration), TriggerConfiguration.Config.SignedConfig), TriggerConfiguration.Config.SignedConfig));
            diags.Add(string.Format("Trigger is {1} -> [{2}]", channelNumber, Enum.GetName(typeof(AdressConfiguration), TriggerConfiguration.Config.AdressConfig), TriggerConfiguration.Config.AdressConfig));
            if (TriggerConfiguration.Config.AdressConfig == AdressConfiguration.logical)
            {
                diags.Add(string.Format("Trigger logical adress is [{1}]", channelNumber, TriggerConfiguration.Config.LogicalAdress));
            }
            else
            {
                diags.Add(string.Format("Trigger physical adress is [{1}]", channelNumber, TriggerConfiguration.Config.PhysicalAdress));
                diags.Add(string.Format("Trigger is on CPU: {1} -> [{2}]", channelNumber, Enum.GetName(typeof(CpuConfiguration), TriggerConfiguration.Config.CpuConfig), TriggerConfiguration.Config.CpuConfig));
            }

            // The trigger numbers are printed as raw unsigned values, the way they were read.
            diags.Add(" Trigger operation: " + TriggerConfiguration.TriggerOperation);
            diags.Add(" Trigger mask 1: " + TriggerConfiguration.TriggerMask1);
            diags.Add(" Trigger mask 2: " + TriggerConfiguration.TriggerMask2);
            diags.Add(" Trigger value1: " + TriggerConfiguration.TriggerValue1);
            diags.Add(" Trigger value2: " + TriggerConfiguration.TriggerValue2);

            diags.Add("***** Sampling *****");

            // The sampling time, delay and position are printed as stored, with no unit
            // conversion.
            diags.Add("Sampling Time: " + TriggerConfiguration.SamplingTime);
            diags.Add("Trigger delay: " + TriggerConfiguration.TriggerDelay);
            diags.Add("Trigger position in table: " + TriggerConfiguration.TriggerPositionInTable);

            diags.Add("*********************************************************");
            diags.Add("***** ScopeDataInterpreter Diagnostic end ***************");
            diags.Add("*********************************************************");

            return diags;
        }

        /// <summary>
        /// Read an Uint32 value from scope file at index and return it.
        /// </summary>
        private uint ReadUInt32()
        {
            // read from file
            byte[] tab = new byte[4];
            // Array.Copy throws when fewer than four bytes remain, and it does so before the
            // cursor moves.
            Array.Copy(ScopeFile, _index, tab, 0, 4);
            _index += 4;

            // swap bytes
            if (BitConverter.IsLittleEndian)
            {
                // The record is big-endian, so the bytes are reversed on little-endian hosts; for
                // example 00 00 01 2C gives 300.
                Array.Reverse(tab, 0, 4);
            }

            // convert and return it
            return BitConverter.ToUInt32(tab, 0);
        }

        /// <summary>
        /// Read an UInt16 value from scope file at index and return it.
        /// </summary>
        private ushort ReadUInt16()
        {
            // read from file
            byte[] tab = new byte[2];
            // Throws when fewer than two bytes remain, before the cursor moves.
            Array.Copy(ScopeFile, _index, tab, 0, 2);
            _index += 2;

            // swap bytes
            if (BitConverter.IsLittleEndian)
            {
                // Same big-endian reversal as the 32-bit read; for example 01 F4 gives 500.
                Array.Reverse(tab, 0, 2);
            }

            // convert and return it
            return BitConverter.ToUInt16(tab, 0);
        }

        /// <summary>
        /// Read an Int16 value from scope file at index and return it.
        /// </summary>
        private Int16 ReadInt16()
        {
            // read from file
            byte[] tab = new byte[2];
            // Same two-byte read as ReadUInt16, but the result is converted as signed.
            Array.Copy(ScopeFile, _index, tab, 0, 2);
            _index += 2;

            // swap bytes
            if (BitConverter.IsLittleEndian)
            {
                // The reversal puts the most significant byte last so that BitConverter reads the
                // two's-complement value correctly on a little-endian host.
                Array.Reverse(tab, 0, 2);
            }

            // convert and return it
            return BitConverter.ToInt16(tab, 0);
        }

        /// <summary>
        /// Read a byte value from scope file at index and return it.
        /// </summary>
        private byte ReadUInt8()
        {
            // The array indexer throws IndexOutOfRangeException past the end, which ends the parse
            // as invalid.
            byte value = ScopeFile[_index];
            _index++;
            return value;
        }

        /// <summary>
        /// Reads parameter identification byte in file and returns its parameter configuration.
        /// </summary>
        private ParameterAdressConfiguration ReadParameterAdressConfiguration()
        {
            // Always takes exactly six bytes from the record, whichever address kind is found.
            ParameterAdressConfiguration paramConfig = new ParameterAdressConfiguration();

            // parameter configuration read from file
            byte cpuType = ReadUInt8();
            // Only bits 0x01, 0x02 and 0x10 are read; for example a flag of 0x13 gives 32-bit,
            // signed and physical.
            byte flag = ReadUInt8();

            // deduce the bits used to configure the parameter
            if ((flag & 0x01) == 0)
            {
                paramConfig.BitConfig = BitConfiguration._16Bit;
            }
            else
            {
                paramConfig.BitConfig = BitConfiguration._32Bit;
            }
            if ((flag & 0x02) == 0)
            {
                paramConfig.SignedConfig = SignedConfiguration.unsigned;
            }
            else
            {
                paramConfig.SignedConfig = SignedConfiguration.signed;
            }
            if ((flag & 0x10) == 0)
            {
                paramConfig.AdressConfig = AdressConfiguration.logical;
            }
            else
            {
                paramConfig.AdressConfig = AdressConfiguration.physical;
            }

            // deduce the parameter cpu configuration
            paramConfig.CpuConfig = CpuConfiguration.ARM;
            // The check uses the byte as an int, so only 0 and 1 are accepted; any other value,
            // such as 7, keeps the ARM default.
            if (Enum.IsDefined(typeof(CpuConfiguration), (int)cpuType))
            {
                paramConfig.CpuConfig = (CpuConfiguration)cpuType;
            }
            // Both addresses are zeroed so that the one not used by this address kind reads as 0.
            paramConfig.LogicalAdress = 0;
            paramConfig.PhysicalAdress = 0;

            switch (paramConfig.AdressConfig)
            {
                case AdressConfiguration.logical:
                    // read logical adress of parameter in file and ignore the remaining 2 bytes
                    paramConfig.LogicalAdress = ReadUInt16();
                    // The two-byte logical address plus two skipped bytes take the same four bytes
                    // as a physical address, which keeps the header at six bytes.
                    _index += 2; // ignore 2 bytes
                    break;
                case AdressConfiguration.physical:
                    paramConfig.PhysicalAdress = ReadUInt32();
                    break;
            }

            return paramConfig;
        }
    }
}
