/*
 * Checks the shared checksum, serialization and model-cloning types the encoders and panels use.
 * Each test builds its input in memory or in a temporary file, calls one shared type and compares
 * the result with a fixed value or with what was written. Temporary files are deleted in finally
 * blocks, so a failing assertion leaves nothing behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using CommonDtmShared;
using CommonDtmShared.PanelBuilder;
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
            // ComputeCRC runs over the 13-byte buffer, but the result matches the CRC of the nine
            // digits alone, so the four zero bytes at the end are not fed into it.
            byte[] crc = CRC32.ComputeCRC(file);
            Assert.Equal(new byte[] { 0xCB, 0xF4, 0x39, 0x26 }, crc);

            // Encoding writes the CRC into the slot; checking the received file gives it back.
            Array.Copy(crc, 0, file, file.Length - 4, 4);
            // The slot now holds nonzero CRC bytes, yet the CRC is unchanged, which shows that
            // whatever the last four bytes hold is ignored.
            Assert.Equal(crc, CRC32.ComputeCRC(file));
        }

        [Fact]
        public void Crc16IsCcitt()
        {
            byte[] data = Encoding.ASCII.GetBytes("123456789");
            // The two expected values differ only in the starting register, so together they pin
            // both the polynomial and that each InitialCrcValue choice is applied.
            Assert.Equal((ushort)0x31C3, new Crc16(Crc16.InitialCrcValue.Zeros).ComputeChecksum(data));
            Assert.Equal((ushort)0x29B1, new Crc16(Crc16.InitialCrcValue.NonZero1).ComputeChecksum(data));
        }

        [Fact]
        public void BinarySerializerReadsBackTheModelItWrote()
        {
            string path = Path.GetTempFileName();
            try
            {
                var model = new ApmInfoModel();
                // Both lists are filled because a fresh model leaves BrickInfoList null (see the
                // clone test below), and nested lists must survive the round trip.
                model.RegistrationInfo.DeviceInfo.BrickInfoList = new List<BrickInfo> { new BrickInfo { BrickSerialNo = "B1" } };
                model.RegistrationInfo.DeviceInfo.InverterSlNoList = new List<string> { "I1" };
                var utility = new BinarySerializerUtility();
                utility.Serialize(model, path);

                // Deserialize returns object, so the cast also checks that the graph comes back as
                // an ApmInfoModel.
                var read = (ApmInfoModel)utility.Deserialize(path);
                Assert.Equal("B1", read.RegistrationInfo.DeviceInfo.BrickInfoList[0].BrickSerialNo);
                Assert.Equal("I1", read.RegistrationInfo.DeviceInfo.InverterSlNoList[0]);
            }
            finally
            {
                // The temporary file is removed even when an assertion above fails.
                File.Delete(path);
            }
        }

        [Fact]
        public void BinarySerializerRefusesAFileOfAnotherType()
        {
            string path = Path.GetTempFileName();
            try
            {
                var utility = new BinarySerializerUtility();
                // System.Version is serializable, so Serialize writes it without complaint; only
                // reading it back is refused.
                utility.Serialize(new Version(1, 2), path);
                // Deserialize rejects a graph of a type it does not accept by throwing
                // SerializationException, rather than returning the object.
                Assert.Throws<SerializationException>(() => utility.Deserialize(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ApmModelClonesWithoutABrickList()
        {
            // Cloning a model whose BrickInfoList was never set must not throw, and the clone
            // keeps the list null instead of creating an empty one.
            var clone = (ApmInfoModel)new ApmInfoModel().Clone();
            Assert.Null(clone.RegistrationInfo.DeviceInfo.BrickInfoList);
        }
    }
}
