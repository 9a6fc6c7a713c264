// Stand-in for the drive's fast (DSP) oscilloscope: the registers FCMD/FSTS/FTBA/... and the record file Proc:/Drive/Fcts/FastScope.bin.
using System.Collections.Generic;

namespace DriveSimulator
{
    /// <summary>
    /// Registers from 16000 in this order: FCMD (0 stop, 1 single, 2 auto), FSTS (0 waiting, 1 triggering, 2 ready, 3 stopped),
    /// FTBA (sampling period, µs), FOPT (trigger type), FTDY, FCTL (trigger address), FCTC (its configuration), FMS1, FMS2, FMH1,
    /// FMH2, FVL1, FVL2, FVH1, FVH2, FTFL, FC1L..FC4L (channel addresses), FC1C..FC4C (configurations: bit 0 32 bits, bit 1 signed),
    /// FV1L..FV3L (captured data addresses), FV1C..FV3C. A start records the channels' registers and writes the file in the layout
    /// ScopeDataInterpreter reads (big-endian).
    /// </summary>
    public class FastScope
    {
        public const string FilePath = "Proc:/Drive/Fcts/FastScope.bin";
        private const ushort Command = 16000, Status = 16001, TimeBase = 16002, Option = 16003, Delay = 16004, TriggerAddress = 16005;
        private const ushort Channels = 16016, Captured = 16024;
        private const int Points = 16;
        private readonly SimulatedDrive drive;

        public FastScope(SimulatedDrive drive)
        {
            this.drive = drive;
        }

        /// <summary>Called after the program wrote a register.</summary>
        public void Written(ushort address, int value)
        {
            if (address != Command)
            {
                return;
            }
            if (value == 0)
            {
                this.drive.SetRegister(Status, 3);
                return;
            }
            this.drive.Files.SetFile(FilePath, this.Record());
            this.drive.SetRegister(Status, 2);
        }

        private byte[] Record()
        {
            List<ushort> channels = this.Configured(Channels, 4);
            List<ushort> captured = this.Configured(Captured, 3);
            List<byte> file = new List<byte> { 10, (byte)channels.Count };
            Add(file, Points, 2);
            foreach (ushort at in channels)
            {
                this.AddConfig(file, at, 4);
            }
            this.AddConfig(file, TriggerAddress, 1);
            Add(file, this.Reg(TimeBase) * 1000L, 4);
            for (int i = 0; i < 4; i++)
            {
                // Mask 1, mask 2, value 1, value 2: high word FMHx/FVHx, low word FMSx/FVLx.
                ushort low = (ushort)(16007 + i + i / 2 * 2);
                Add(file, ((long)this.Reg((ushort)(low + 2)) << 16) | (ushort)this.Reg(low), 4);
            }
            file.Add((byte)this.Reg(Option));
            file.Add(0);
            Add(file, this.Reg(Delay), 2);
            Add(file, 0, 2);
            file.Add((byte)captured.Count);
            file.Add(0);
            foreach (ushort at in captured)
            {
                this.AddConfig(file, at, 3);
                this.AddValue(file, at, 3);
            }
            file.AddRange(new byte[10]);
            for (int point = 0; point < Points; point++)
            {
                foreach (ushort at in channels)
                {
                    this.AddValue(file, at, 4);
                }
            }
            return file.ToArray();
        }

        /// <summary>Address registers (from first, count of them) that name a register.</summary>
        private List<ushort> Configured(ushort first, int count)
        {
            List<ushort> result = new List<ushort>();
            for (ushort at = first; at < first + count; at++)
            {
                if (this.Reg(at) != 0)
                {
                    result.Add(at);
                }
            }
            return result;
        }

        /// <summary>CPU, flags (the configuration register count registers after the address one), logical address, 2 spare bytes.</summary>
        private void AddConfig(List<byte> file, ushort addressRegister, int configOffset)
        {
            file.Add(0);
            file.Add((byte)(this.Reg((ushort)(addressRegister + configOffset)) & 0x03));
            Add(file, this.Reg(addressRegister), 2);
            Add(file, 0, 2);
        }

        private void AddValue(List<byte> file, ushort addressRegister, int configOffset)
        {
            Add(file, this.Reg((ushort)this.Reg(addressRegister)), (this.Reg((ushort)(addressRegister + configOffset)) & 0x01) != 0 ? 4 : 2);
        }

        private int Reg(ushort address)
        {
            try
            {
                return this.drive.GetRegister(address);
            }
            catch (KeyNotFoundException)
            {
                return 0;
            }
        }

        private static void Add(List<byte> file, long value, int size)
        {
            for (int shift = 8 * (size - 1); shift >= 0; shift -= 8)
            {
                file.Add((byte)(value >> shift));
            }
        }
    }
}
