/*
 * Round-trip tests for the drive's parameter files. Most tests set model values, mostly through
 * the RAM configuration, and ask the model to encode a named file. They then check bytes at fixed
 * offsets, clear the values, and feed the bytes back through SetFileContent to see the values
 * return. Several tests change one byte, the length or a count to show that a file is refused or
 * only partly applied. The constructor builds a new start and model for each test and installs a
 * static message-box answer, which Dispose removes. Tests share that static, so the Start
 * collection keeps them from running at the same time.
 */
using System;
using System.Linq;
using DD.FM;
using DD.FM.Architecture;
using FortisDtmKernelPresenters;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Groups;
using ParametersManager.Valorizations.Model;
using Tests.Start;
using Xunit;

namespace Tests.Files
{
    /// <summary>
    /// Drive files through the start: the drive's parameter model picks each file's encoder by the file's name
    /// (data/Drive.V1/DeviceParameters.xml), encodes the model's values and decodes them back as upload does ("Custom/Conf0").
    /// </summary>
    [Collection("Start")]
    public class DriveFileTests : IDisposable
    {
        private readonly FortisDtmStart start;
        private readonly IModel model;

        public DriveFileTests()
        {
            // The parameters manager warns in a message box when its native engine is refused.
            FunctionsManagerBrick.MessageDialogAnswer = (configuration, lines) => MsgBt.OK;
            // xUnit creates a new instance of the class for each test, so every test gets its own
            // start over the data root found by StartJobTests, and no model state carries over
            // between tests.
            start = new FortisDtmStart(StartJobTests.FindDataRoot(), 1);
            model = start.Drive.ParametersManager.GetModel("DeviceParameters");
        }

        public void Dispose()
        {
            start.Dispose();
            // MessageDialogAnswer is static, so it is cleared after each test rather than left for
            // the next class that builds a start.
            FunctionsManagerBrick.MessageDialogAnswer = null;
        }

        /// <summary>
        /// Reads the Value attribute of a RAM parameter as text, so the asserts compare decimal
        /// strings such as "258".
        /// </summary>
        private string Value(string prm)
        {
            return model.GetConfiguration("RAM").GetParameter(prm).GetAttribute("Value").AsString();
        }

        private void Set(string prm, object value)
        {
            // Numbers go through ToString, so they are set as decimal strings; 0x1234 arrives as
            // "4660".
            model.GetConfiguration("RAM").GetParameter(prm).GetAttribute("Value").ChangeFrom(null, value.ToString(), true);
        }

        [Fact]
        public void VariableFile_EncodesAtItsOffsets_WithHeaderAndCrc_AndDecodesBack()
        {
            Set("BFR", 5);
            Set("STMO", 258);
            Set("DCBS", 7);
            Set("CODA", 0x1234);
            byte[] file = model.GetFileContent("CfgCommonNotFactVar", "V1", "");
            // Header: version 1, file id 2, size 16 + 2, 7 + 1 items; then 16 data bytes and the CRC.
            Assert.Equal(new byte[] { 0, 1, 0, 2, 0, 18, 0, 8 }, new[] { file[0], file[1], file[2], file[3], file[4], file[5], file[6], file[7] });
            // 28 = 8 header bytes + 16 data bytes + 4 CRC bytes.
            Assert.Equal(28, file.Length);
            // STMO 258 = 0x0102 is written high byte first at bytes 9 and 10. CODA 0x1234 at bytes
            // 12 and 13 is written low byte first. BFR takes byte 8 and DCBS the last data byte,
            // 23 (8 + 15).
            Assert.Equal(new byte[] { 5, 1, 2 }, new[] { file[8], file[9], file[10] });
            Assert.Equal(new byte[] { 0x34, 0x12 }, new[] { file[12], file[13] });
            Assert.Equal(7, file[23]);

            // The values are cleared before the load, so the asserts can only pass if the file
            // writes them back.
            Set("BFR", 0);
            Set("STMO", 0);
            Set("DCBS", 0);
            Assert.True(model.SetFileContent("CfgCommonNotFactVar", "V1", file, "Custom/Conf0", ""));
            Assert.Equal("5", Value("BFR"));
            Assert.Equal("258", Value("STMO"));
            Assert.Equal("7", Value("DCBS"));

            // A file whose CRC does not match is refused and changes nothing.
            file[9] = 9;
            // STMO is set to 1 first, so the refused load is seen to leave it at 1 instead of
            // restoring 258 or taking the changed byte.
            Set("STMO", 1);
            Assert.False(model.SetFileContent("CfgCommonNotFactVar", "V1", file, "Custom/Conf0", ""));
            Assert.Equal("1", Value("STMO"));
        }

        [Fact]
        public void NetworkFile_RoundTrips_ButKeepsThePxxxParametersOfCustomConf0()
        {
            // The encoder is resolved from the file's name; CfgNetPrm must map to the network
            // encoder class.
            Assert.Equal("FortisFilesEncoders.CfgNetPrmFileEncoder",
                ((ParameterModel)model).GetEncoder(model.GetIFileContent("CfgNetPrm", "V1")).GetType().FullName);
            Set("IPM1", 300);
            Set("P100", 7);
            byte[] file = model.GetFileContent("CfgNetPrm", "V1", "");
            // IPM1 300 = 0x012C fills bytes 8 and 9 high byte first. P100 7 takes four bytes, 10
            // to 13, also big-endian.
            Assert.Equal(new byte[] { 1, 44, 0, 0, 0, 7 }, new[] { file[8], file[9], file[10], file[11], file[12], file[13] });

            Set("IPM1", 0);
            Set("P100", 0);
            Assert.True(model.SetFileContent("CfgNetPrm", "V1", file, "Custom/Conf0", ""));
            Assert.Equal("300", Value("IPM1"));
            // P100 stays 0, so the load does not take the Pxxx value from the file even though the
            // file carries 7.
            Assert.Equal("0", Value("P100"));
            // A file of the right size whose CRC does not match is refused.
            file[13] = 8;
            Assert.False(model.SetFileContent("CfgNetPrm", "V1", file, "Custom/Conf0", ""));
            // A file cut short is refused while the communication is not downgraded.
            Assert.False(model.SetFileContent("CfgNetPrm", "V1", file.Take(file.Length - 2).ToArray(), "Custom/Conf0", ""));
        }

        [Fact]
        public void ProtectionAndCompatibilityFiles_FindTheParameterModelUnderTheirOwnDomainId()
        {
            // Setting Hidden on DEC turns on its bit in the protection file: protection[13] == 2
            // is bit 1 of data byte 5.
            var hidden = model.GetConfiguration("RAM").GetParameter("DEC").GetAttribute("Hidden");
            hidden.ChangeFrom(null, true, true);
            byte[] protection = model.GetFileContent("CfgParametersProtectionVar", "V1", "");
            // One hidden bit per protectable parameter from byte 5, bit index = ValRank.
            Assert.Equal(2, protection[8 + 5]);
            // Hidden is cleared before loading, so the assert proves that the file sets it again.
            hidden.ChangeFrom(null, false, true);
            Assert.True(model.SetFileContent("CfgParametersProtectionVar", "V1", protection, "Custom/Conf0", ""));
            Assert.True(hidden.AsBoolean());

            Set("VGP", 258);
            Set("C1CT", 3);
            byte[] compat = model.GetFileContent("CfgCheckCompatNotFactVar", "V1", "");
            // VGP 258 fills data bytes 0 and 1 as 1, 2, and C1CT 3 fills data bytes 4 and 5 as 0,
            // 3, both big-endian.
            Assert.Equal(new byte[] { 1, 2, 0, 3 }, new[] { compat[8], compat[9], compat[12], compat[13] });
            Set("VGP", 0);
            Set("C1CT", 0);
            Assert.True(model.SetFileContent("CfgCheckCompatNotFactVar", "V1", compat, "Custom/Conf0", ""));
            Assert.Equal("3", Value("C1CT"));
            // VGP is written by the drive after an upload, never from the file.
            Assert.Equal("0", Value("VGP"));
        }
        [Fact]
        public void MenuAndConfigurationNameFiles_CarryTheirOwnLayouts()
        {
            var hidden = model.GetConfiguration("Hmi_Menus").GetParameter("MenuMon").GetAttribute("Hidden");
            hidden.ChangeFrom(null, true, true);
            byte[] menus = model.GetFileContent("CfgHmiPresenceTokenMenuVar", "V1", "");
            // Menu count big-endian, then one visibility bit per menu rank, first rank in the top bit.
            Assert.Equal(new byte[] { 0, 2, 0x80 }, new[] { menus[8], menus[9], menus[10] });
            // Hidden is cleared before the load, so the 0x80 byte in the file is what sets MenuMon
            // hidden again.
            hidden.ChangeFrom(null, false, true);
            Assert.True(model.SetFileContent("CfgHmiPresenceTokenMenuVar", "V1", menus, "Custom/Conf0", ""));
            Assert.True(hidden.AsBoolean());

            var names = model.GetConfiguration("DeviceConfigStateManagement").GetParameter("DeviceConfigStatePrm");
            names.SetAttributeValue("Conf1Name", "Pump");
            byte[] file = model.GetFileContent("CfgHmiConfigurationsNameVar", "V1", "");
            // The Conf0 name starts at byte 8 and the Conf1 name at byte 24, 16 bytes later.
            // Conf1Name is overwritten with "X" before the load, so the load must restore "Pump".
            Assert.Equal("Conf0", System.Text.Encoding.ASCII.GetString(file, 8, 5));
            Assert.Equal("Pump", System.Text.Encoding.ASCII.GetString(file, 24, 4));
            names.SetAttributeValue("Conf1Name", "X");
            Assert.True(model.SetFileContent("CfgHmiConfigurationsNameVar", "V1", file, "Custom/Conf0", ""));
            Assert.Equal("Pump", names.GetAttributeValue("Conf1Name"));
        }
        [Fact]
        public void CompatibilityPackAndLastModifiedFiles_CountTheirItemsByTheirOwnRules()
        {
            Set("VGP", 5);
            Set("NCV", 3);
            Set("O3CG", 0x0102);
            byte[] compat = model.GetFileContent("PrdConfigPackCompat", "V1", "");
            // The 28 words BriraTix HelperTool reads, big-endian after the 8-byte header; the item count is NoElements (28).
            // VGP is word 7, NCV word 11, PWT word 14 (10: this module's Standard family), O3CG word 26.
            Assert.Equal(68, compat.Length);
            // 68 = 8 header bytes + 28 words × 2 bytes + 4 trailing bytes. Word n sits at 8 + 2n,
            // so the low bytes of words 7, 11 and 14 are at 23, 31 and 37, and word 26 spans bytes
            // 60 and 61.
            Assert.Equal(new byte[] { 0, 28, 5, 3, 10, 1, 2 }, new[] { compat[6], compat[7], compat[23], compat[31], compat[37], compat[60], compat[61] });
            Set("VGP", 0);
            Set("NCV", 0);
            Set("PWT", 0);
            Set("O3CG", 0);
            // This file loads into the "PrdConfigPackCompat" configuration, not Custom/Conf0. PWT,
            // set to 0 here, comes back as 10, and O3CG as 258 = 0x0102.
            Assert.True(model.SetFileContent("PrdConfigPackCompat", "V1", compat, "PrdConfigPackCompat", ""));
            // VGP is a post-upload parameter: the file never writes it back.
            Assert.Equal(new[] { "0", "3", "10", "258" }, new[] { Value("VGP"), Value("NCV"), Value("PWT"), Value("O3CG") });
            // Two items, though the file lists only its data string.
            byte[] last = model.GetFileContent("CfgHmiLastModifiedParamVar", "V1", "");
            // last[7] is the low byte of the big-endian item count held in header bytes 6 and 7.
            Assert.Equal(2, last[7]);
        }

        [Fact]
        public void PresetFile_ListsThePresetParameters_AndRebuildsThePresetGroup()
        {
            start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#PresetActive").ChangeFrom(null, true, true);
            // The preset record carries ACC's Conf0Value attribute, not its RAM Value.
            var acc = model.GetConfiguration("RAM").GetParameter("ACC").GetAttribute("Conf0Value");
            acc.ChangeFrom(null, "30", true);
            byte[] file = model.GetFileContent("PresetDataFileEncoder", "V1", "");
            // 00 01 'P' 's', size without the 10 header bytes, count, then address 9001, length 2, value; CRC32 last.
            Assert.Equal(new byte[] { 0, 1, 0x50, 0x73, 0, 7, 0, 1, 0x23, 0x29, 2, 0, 30 }, file.Take(13).ToArray());
            // 17 = the 13 bytes above + a 4-byte CRC32. The size field 7 = 17 − 10 covers the
            // 2-byte count and one 5-byte record: address 0x2329, length byte 2, and value 0x001E.
            Assert.Equal(17, file.Length);
            // Encoding also stores a CRC into PresetConf's CRC1 parameter.
            Assert.NotEqual("0", model.GetConfiguration("PresetConf").GetParameter("CRC1").GetAttributeValue("Value"));

            IGroup preset = model.GetGroup("PresetParameterGroup");
            // Both the preset group and ACC are cleared, so the load must rebuild the group and
            // restore the value.
            preset.Clear();
            acc.ChangeFrom(null, "0", true);
            Assert.True(model.SetFileContent("PresetDataFileEncoder", "V1", file, "PresetDataFileEncoder", ""));
            Assert.Equal("ACC", preset.GetParameters().Single().Id);
            Assert.Equal("30", acc.AsString());

            // A truncated record stops the load before the preset group is touched.
            preset.Clear();
            byte[] cut = file.Take(13).ToArray();
            // The first 13 bytes hold one record and no CRC. Raising the count at byte 7 to 2 asks
            // for a second record that is not there. The load's result is not asserted, only that
            // the group stays empty.
            cut[7] = 2;
            model.SetFileContent("PresetDataFileEncoder", "V1", cut, "PresetDataFileEncoder", "");
            Assert.Empty(preset.GetParameters());
        }

        [Fact]
        public void UserMenuFile_CarriesTheMenuPositions_AndRebuildsMyMenu()
        {
            byte[] file = model.GetFileContent("CfgHmiParamUserMenuCustomVar", "V1", "");
            // Byte 60 (8 + 52) is the entry count, 1. It is followed by BFR's position, 3, as a
            // 16-bit value written low byte first.
            Assert.Equal(new byte[] { 1, 3, 0 }, new[] { file[8 + 52], file[8 + 53], file[8 + 54] });
            IGroup menu = model.GetGroup("MyMenu");
            menu.Clear();
            Assert.True(model.SetFileContent("CfgHmiParamUserMenuCustomVar", "V1", file, "Custom/Conf0", ""));
            Assert.Equal("BFR", menu.GetParameters().Single().Id);

            // A repeated position still moves on to the next entry: positions 7, 7, 3 bring back BFR (position 3).
            file[8 + 52] = 3;
            // Count 3 at byte 60, then positions 7, 7 and 3, each two bytes low byte first.
            Array.Copy(new byte[] { 7, 0, 7, 0, 3, 0 }, 0, file, 8 + 53, 6);
            // The CRC32 is recomputed over the edited file and written into its last four bytes,
            // so the load is not refused for a CRC mismatch.
            Array.Copy(CommonDtmShared.CRC32.ComputeCRC(file), 0, file, file.Length - 4, 4);
            menu.Clear();
            Assert.True(model.SetFileContent("CfgHmiParamUserMenuCustomVar", "V1", file, "Custom/Conf0", ""));
            Assert.Equal("BFR", menu.GetParameters().Single().Id);
        }

        [Fact]
        public void UserMenuFile_BringsTheDeviceNameBack()
        {
            Set("PAN0", 0x4142);
            byte[] file = model.GetFileContent("CfgHmiParamUserMenuCustomVar", "V1", "");
            // PAN0 0x4142 = 16706 is stored high byte first at data bytes 104 and 105, followed by
            // a zero byte.
            Assert.Equal(new byte[] { 0x41, 0x42, 0 }, new[] { file[8 + 104], file[8 + 105], file[8 + 106] });
            Set("PAN0", 0);
            Assert.True(model.SetFileContent("CfgHmiParamUserMenuCustomVar", "V1", file, "Custom/Conf0", ""));
            Assert.Equal("16706", Value("PAN0"));
        }

        [Fact]
        public void OptionBoardFile_KeepsItsImage_AndTheHeaderCarriesTheCrcOfTheSections()
        {
            // An all-zero 2992-byte image with a marker at byte 100 is placed in the Files
            // configuration as base64. The encoder returns it at the same length with the marker
            // kept.
            byte[] image = new byte[2992];
            image[100] = 0x5A;
            model.GetConfiguration("Files").GetParameter("ComOption").GetAttribute("Data").ChangeFrom(null, Convert.ToBase64String(image), true);
            byte[] file = model.GetFileContent("ComOption", "V1", "");
            Assert.Equal(2992, file.Length);
            Assert.Equal("KALA", System.Text.Encoding.ASCII.GetString(file, 0, 4));
            Assert.Equal(0x5A, file[100]);
            // The 32-bit value at bytes 24 to 27, read by BitConverter in the machine's byte
            // order, equals the CRC32 of every byte from 56 on.
            Assert.Equal(EtherNet.CRC32.CalculateCRC(file.Skip(56).ToArray()), BitConverter.ToUInt32(file, 24));
            // An image one byte short of 2992 is refused.
            Assert.False(model.SetFileContent("ComOption", "V1", new byte[2991], "ComOption", ""));
            // Version 2 of the board file is 3046 bytes and refuses a version 1 image.
            Assert.Equal(3046, model.GetFileContent("ComOption", "V2", "").Length);
            Assert.False(model.SetFileContent("ComOption", "V2", file, "ComOption", ""));
        }

        [Fact]
        public void OptionBoardFile_OfAnotherSizeTakenInDowngradedMode_KeepsItsImage()
        {
            const string mode = "MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#";
            // With the communication downgraded in DRIVE_SUP mode, a 3000-byte image, 8 bytes
            // longer than the V1 size, is accepted and kept as it is.
            start.SystemDevice.ExtraDataParametersManager.GetAttribute(mode + "DowngradedCom|ATB#value").ChangeFrom(null, true, true);
            start.SystemDevice.ExtraDataParametersManager.GetAttribute(mode + "DowngradedMode|ATB#value").ChangeFrom(null, "DRIVE_SUP", true);
            byte[] image = new byte[3000];
            image[100] = 0x5A;
            Assert.True(model.SetFileContent("ComOption", "V1", image, "ComOption", ""));
            byte[] file = model.GetFileContent("ComOption", "V1", "");
            Assert.Equal(0x5A, file[100]);
        }

        [Fact]
        public void OptionBoardFileV2_DecodesItsSectionsBackIntoTheModel()
        {
            // Each row is a configuration, a parameter, a value and, optionally, an attribute
            // name. TimeZone and P160 appear twice, each time with a different attribute.
            string[][] values = { new[] { "GenericInformationOption", "Master1IPAddress4", "12" }, new[] { "GenericInformationOption", "TimeOut", "250" },
                new[] { "DNSOption", "PreferredDNSServerIP2", "168" }, new[] { "SNTPOption", "SntpPrimaryServer", "pool" },
                new[] { "SNTPOption", "TimeZone", "30", "Minutes" }, new[] { "SNTPOption", "TimeZone", "5", "Hour" }, new[] { "RAM", "PAN3", "17" },
                new[] { "IOScanning", "P005", "3201", "100/101AssemblyProfile" }, new[] { "RAM", "NCA1", "8502", "100/101AssemblyProfile" },
                new[] { "IOScanning", "P103", "3202" }, new[] { "IOScanning", "P160", "12004" }, new[] { "IOScanning", "P160", "12004", "CustomProfile" } };
            Func<string[], IAttribute> at = v => model.GetConfiguration(v[0]).GetParameter(v[1]).GetAttribute(v.Length > 3 ? v[3] : "Value");
            // The board data is first set to an all-zero 3046-byte image, the V2 size.
            model.GetConfiguration("Files").GetParameter("ComOption").GetAttribute("Data").ChangeFrom(null, Convert.ToBase64String(new byte[3046]), true);
            foreach (string[] v in values)
            {
                at(v).ChangeFromString(null, v[2], true);
            }
            byte[] file = model.GetFileContent("ComOption", "V2", "");
            foreach (string[] v in values)
            {
                // Every value is reset to "0", or to an empty string for the SNTP server name, so
                // the decode must restore each one.
                at(v).ChangeFromString(null, v[1] == "SntpPrimaryServer" ? "" : "0", true);
            }

            Assert.True(model.SetFileContent("ComOption", "V2", file, "ComOption", ""));
            Assert.Equal(values.Select(v => v[2]), values.Select(v => at(v).AsString()));
            // After the load, the Modbus TCP IO advance profile reads "Custom".
            Assert.Equal("Custom", model.GetConfiguration("IOScanningConfiguration").GetParameter("ModbusTCPIOAdvanceProfile").GetAttribute("Value").AsString());
        }
    }
}
