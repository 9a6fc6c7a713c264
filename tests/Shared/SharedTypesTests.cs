using System;
using System.Drawing;
using System.Text;
using CommonDtmShared;
using CommonDtmShared.SafetyModule;
using DeviceView.TabsPanel;
using Xunit;

namespace Tests.Shared
{
    /// <summary>
    /// Rules of the shared library types the encoders and panels rest on.
    /// </summary>
    public class SharedTypesTests
    {
        [Fact]
        public void Crc32LeavesOutTheTrailingSlot()
        {
            // Standard CRC-32 of "123456789" is 0xCBF43926; the last four bytes are the CRC slot.
            byte[] file = Encoding.ASCII.GetBytes("123456789\0\0\0\0");
            byte[] crc = CRC32.ComputeCRC(file);
            Assert.Equal(new byte[] { 0xCB, 0xF4, 0x39, 0x26 }, crc);

            // Encoding writes the CRC into the slot; checking the received file gives it back.
            Array.Copy(crc, 0, file, file.Length - 4, 4);
            Assert.Equal(crc, CRC32.ComputeCRC(file));
        }

        [Fact]
        public void Crc16IsCcitt()
        {
            byte[] data = Encoding.ASCII.GetBytes("123456789");
            Assert.Equal((ushort)0x31C3, new Crc16(Crc16.InitialCrcValue.Zeros).ComputeChecksum(data));
            Assert.Equal((ushort)0x29B1, new Crc16(Crc16.InitialCrcValue.NonZero1).ComputeChecksum(data));
        }

        [Fact]
        public void ImportStatusReportsChanges()
        {
            ImportStatusData status = new ImportStatusData();
            int changes = 0;
            status.ImportStatusDataChanged += (sender, e) => changes++;

            status.ImportCompleted = false;
            status.Status = "Communication time out";
            status.ImportCompleted = true;

            Assert.Equal(2, changes);
            Assert.True(status.ImportCompleted);
            Assert.Equal("Communication time out", status.Status);
        }

        [Fact]
        public void SafetyCrcBytesAreSwapped()
        {
            Assert.Equal((ushort)0x3412, new SafetyModuleUtilityClass().ReverseBytes(0x1234));
        }

        [Fact]
        public void TabColoursAreReadFromHex()
        {
            Assert.Equal(Color.FromArgb(0x3D, 0xCD, 0x58).ToArgb(), "#3DCD58".HexToColor().ToArgb());
            Assert.Equal(Color.White.ToArgb(), "#fff".HexToColor().ToArgb());
            Assert.True("not a colour".HexToColor().IsEmpty);
        }

        [Fact]
        public void FactorySettingsModesAreCgtyValues()
        {
            Assert.Equal(0, (short)CommonDtmShared.FactorySettings.FactorySettingsOptions.FactorySettingsMode.FS_ZALLANEX);
            Assert.Equal(10, (short)CommonDtmShared.FactorySettings.FactorySettingsOptions.FactorySettingsMode.OEMMode);
        }
    }
}
