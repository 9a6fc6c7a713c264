/*
 * Checks how the preset file from the "PresetDataFileEncoder" encoder is written and read back
 * through the device parameter model. Each test opens a FortisDtmStart on the data root, takes the
 * drive's "DeviceParameters" model and sets the PresetActive state to true before any preset work.
 * The tests then either add preset attributes and groups to parameters and check bytes of
 * GetFileContent, or feed a file to SetFileContent and check how the model changed.
 */
using System.Linq;
using FortisDtmKernelPresenters;
using ParametersManager.Descriptors.DataTypes;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;
using Tests.Start;
using Xunit;

namespace Tests.Files
{
    /// <summary>The preset file (PresetDataFileEncoder) through the start: 32-bit values and legacy-firmware enum records.</summary>
    [Collection("Start")]
    public class PresetFileTests
    {
        /// <summary>
        /// Adds PTH as a 32-bit preset, checks its record bytes, reads the file back, and then
        /// checks a one-byte enum record written for legacy firmware.
        /// </summary>
        [Fact]
        public void PresetFile_Reads32BitValuesAsWritten_AndShortensEnumsForLegacyFirmware()
        {
            // The start is disposed at the end of the using block, so each test gets its own
            // start.
            using (FortisDtmStart start = new FortisDtmStart(StartJobTests.FindDataRoot(), 1))
            {
                IModel model = start.Drive.ParametersManager.GetModel("DeviceParameters");
                // Sets PresetActive before any preset work, as every test in this file does.
                start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#PresetActive").ChangeFrom(null, true, true);
                // PTH (UInt32) as a preset parameter after ACC.
                Parameter pth = (Parameter)model.GetConfiguration("RAM").GetParameter("PTH");
                // Conf0Value holds the value the preset file carries for PTH; its UInt32 type
                // decides the record's width.
                IAttribute conf0 = pth.AddAttribute(new UInt32Attribute("Conf0Value", pth));
                // Gives PTH a modbus address (9003) with its own UInt16 attribute.
                pth.AddAttribute(new UInt16Attribute("mbAddress", pth)).ChangeFrom(null, "9003", true);
                // PTH goes into both preset groups, PresetParamGroup and PresetParameterGroup.
                model.GetGroup("PresetParamGroup").AddParameter(pth, "PTH");
                model.GetGroup("PresetParameterGroup").AddParameter(pth, "PTH");
                // 305419896 is 0x12345678, so the four value bytes below can be compared in order.
                conf0.ChangeFrom(null, "305419896", true);
                byte[] file = model.GetFileContent("PresetDataFileEncoder", "V1", "");
                // PTH's record starts at byte 15: a 4, then 0x12, 0x34, 0x56, 0x78, with the most
                // significant byte first.
                Assert.Equal(new byte[] { 4, 0x12, 0x34, 0x56, 0x78 }, file.Skip(15).Take(5).ToArray());

                // The value is cleared first, so the assertion below can only pass if
                // SetFileContent writes the value from the file back.
                conf0.ChangeFrom(null, "0", true);
                Assert.True(model.SetFileContent("PresetDataFileEncoder", "V1", file, "PresetDataFileEncoder", ""));
                Assert.Equal("305419896", conf0.AsString());

                // Legacy drive firmware (topology) writes a 16-bit enum preset (HMIS) on one byte.
                start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version").ChangeFrom(null, "V1.2IEXX", true);
                // HMIS gets a Conf0Value of its own Value data type, so it is an enum attribute
                // set from the string "RUN".
                Parameter hmis = (Parameter)model.GetConfiguration("RAM").GetParameter("HMIS");
                hmis.AddAttribute(((DataType)hmis.GetAttribute("Value").DataType).CreateAttribute("Conf0Value", hmis)).ChangeFromString(null, "RUN", true);
                model.GetGroup("PresetParameterGroup").AddParameter(hmis, "HMIS");
                file = model.GetFileContent("PresetDataFileEncoder", "V1", "");
                // The HMIS record follows the PTH record, which covers bytes 15 to 19; these four
                // bytes from byte 20 show the enum written on one byte under the older firmware
                // version.
                Assert.Equal(new byte[] { 0x0C, 0xA8, 1, 4 }, file.Skip(20).Take(4).ToArray());
            }
        }

        /// <summary>
        /// Adds two parameters that must produce no record and checks that neither the file length
        /// nor the count byte grows.
        /// </summary>
        [Fact]
        public void PresetFile_CountsOnlyTheParametersItWritesARecordFor()
        {
            using (FortisDtmStart start = new FortisDtmStart(StartJobTests.FindDataRoot(), 1))
            {
                IModel model = start.Drive.ParametersManager.GetModel("DeviceParameters");
                start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#PresetActive").ChangeFrom(null, true, true);
                // HSP, after ACC, has a byte Conf0Value: a type with no record. NCR has no Conf0Value.
                Parameter hsp = (Parameter)model.GetConfiguration("RAM").GetParameter("HSP");
                // A byte-typed Conf0Value: a type the encoder writes no record for.
                hsp.AddAttribute(new ByteAttribute("Conf0Value", hsp));
                hsp.AddAttribute(new UInt16Attribute("mbAddress", hsp)).ChangeFrom(null, "9004", true);
                model.GetGroup("PresetParameterGroup").AddParameter(hsp, "HSP");
                // NCR is added to the group without any Conf0Value.
                model.GetGroup("PresetParameterGroup").AddParameter(model.GetConfiguration("RAM").GetParameter("NCR"), "NCR");
                byte[] file = model.GetFileContent("PresetDataFileEncoder", "V1", "");
                // A 17-byte file with 1 at byte 7 means only the preset already in the model was
                // counted; HSP and NCR added nothing.
                Assert.Equal(17, file.Length);
                Assert.Equal(1, file[7]);
            }
        }

        /// <summary>
        /// Loads a file holding ACC, then a file holding DEC instead, and checks that ACC is
        /// writable again after the second load.
        /// </summary>
        [Fact]
        public void PresetFile_LoadedOverAnotherPreset_GivesTheOldPresetParametersTheirWritableValueBack()
        {
            using (FortisDtmStart start = new FortisDtmStart(StartJobTests.FindDataRoot(), 1))
            {
                IModel model = start.Drive.ParametersManager.GetModel("DeviceParameters");
                start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#PresetActive").ChangeFrom(null, true, true);
                Parameter acc = (Parameter)model.GetConfiguration("RAM").GetParameter("ACC");
                // MutableValue "Always" on ACC is set before any load.
                acc.AddAttribute(new StringAttribute("MutableValue", acc)).ChangeFrom(null, "Always", true);
                // Keeps the ReadOnly property of ACC's Value so it can be checked after each load.
                IAttribute readOnly = acc.GetAttribute("Value").GetProperty("ReadOnly");
                byte[] file = model.GetFileContent("PresetDataFileEncoder", "V1", "");
                Assert.True(model.SetFileContent("PresetDataFileEncoder", "V1", file, "PresetDataFileEncoder", ""));
                // While ACC is in the loaded preset, its value is read-only.
                Assert.True(readOnly.AsBoolean());

                // The next preset holds DEC (address 9002) instead of ACC.
                file[9] = 0x2A;
                // The changed file replaces the preset: the group afterwards holds DEC alone.
                Assert.True(model.SetFileContent("PresetDataFileEncoder", "V1", file, "PresetDataFileEncoder", ""));
                Assert.Equal("DEC", model.GetGroup("PresetParameterGroup").GetParameters().Single().Id);
                // ACC has left the preset, so its value is writable again.
                Assert.False(readOnly.AsBoolean());
            }
        }
    }
}
