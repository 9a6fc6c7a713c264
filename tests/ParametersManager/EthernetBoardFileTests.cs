/*
 * Round-trips the option board's Ethernet file through the drive's parameter model. Each test
 * seeds the ComOption file data with a zeroed base64 image and sets some parameters. It then
 * encodes with GetFileContent, clears those parameters and decodes with SetFileContent, so the
 * values checked at the end can only come from the file. The constructor makes every message
 * dialog answer OK before building the start. Dispose disposes the start and clears the shared
 * static hook, so no answer is left for later tests in the collection.
 */
using System;
using DD.FM;
using DD.FM.Architecture;
using FortisDtmKernelPresenters;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using Xunit;

namespace Tests.Pm
{
    /// <summary>The option board's Ethernet file (ComOption: AdvancedEtherNet over the EtherNet sections) through the start: what it encodes decodes back.</summary>
    [Collection("Start")]
    public class EthernetBoardFileTests : IDisposable
    {
        private readonly FortisDtmStart start;

        public EthernetBoardFileTests()
        {
            // Set before the start is built, so any message it raises during loading is answered
            // at once.
            FunctionsManagerBrick.MessageDialogAnswer = (configuration, lines) => MsgBt.OK;
            start = new FortisDtmStart(Tests.Start.StartJobTests.FindDataRoot(), 1);
        }

        public void Dispose()
        {
            start.Dispose();
            FunctionsManagerBrick.MessageDialogAnswer = null;
        }

        [Fact]
        public void RstpSection_DecodesBothPortsAsEncoded()
        {
            IModel model = start.Drive.ParametersManager.GetModel("DeviceParameters");
            IConfiguration rstp = model.GetConfiguration("RSTP");
            string[] ids = { "Port1Priority", "Port1PathCost", "Port2Priority", "Port2PathCost" };
            // Seeds the ComOption data with 3046 zero bytes before the V2 encode; the V1 test
            // seeds 2992.
            model.GetConfiguration("Files").GetParameter("ComOption").GetAttribute("Data").ChangeFrom(null, Convert.ToBase64String(new byte[3046]), true);
            for (int i = 0; i < ids.Length; i++)
            {
                // Each port value gets a distinct number, 10 to 13 in the order of ids, so a
                // swapped port or field shows up in the final comparison.
                rstp.GetParameter(ids[i]).GetAttribute("Value").ChangeFromString(null, (10 + i).ToString(), true);
            }
            byte[] file = model.GetFileContent("ComOption", "V2", "");
            foreach (string id in ids)
            {
                // Zeroing before the decode proves that the values read afterwards came from the
                // file.
                rstp.GetParameter(id).GetAttribute("Value").ChangeFromString(null, "0", true);
            }
            Assert.True(model.SetFileContent("ComOption", "V2", file, "ComOption", ""));
            Assert.Equal(new[] { "10", "11", "12", "13" }, Array.ConvertAll(ids, id => rstp.GetParameter(id).GetAttribute("Value").AsString()));
        }

        [Fact]
        public void RstpSection_DecodesAPathCostAboveSixteenBits()
        {
            IModel model = start.Drive.ParametersManager.GetModel("DeviceParameters");
            var cost = model.GetConfiguration("RSTP").GetParameter("Port1PathCost").GetAttribute("Value");
            model.GetConfiguration("Files").GetParameter("ComOption").GetAttribute("Data").ChangeFrom(null, Convert.ToBase64String(new byte[3046]), true);
            // 200000 is above 65535, so it survives the round trip only if the path cost is
            // encoded wider than 16 bits.
            cost.ChangeFromString(null, "200000", true);
            byte[] file = model.GetFileContent("ComOption", "V2", "");
            cost.ChangeFromString(null, "0", true);
            Assert.True(model.SetFileContent("ComOption", "V2", file, "ComOption", ""));
            Assert.Equal("200000", cost.AsString());
        }

        [Fact]
        public void SnmpAndWhiteListSections_DecodeTheirTextsWithoutThePadding()
        {
            IModel model = start.Drive.ParametersManager.GetModel("DeviceParameters");
            var name = model.GetConfiguration("SNMPAdvancedOption").GetParameter("SystemName").GetAttribute("Value");
            var address = model.GetConfiguration("OptionWhiteListConfiguration").GetParameter("IPAddress1").GetAttribute("Value");
            model.GetConfiguration("Files").GetParameter("ComOption").GetAttribute("Data").ChangeFrom(null, Convert.ToBase64String(new byte[3046]), true);
            name.ChangeFromString(null, "drive7", true);
            address.ChangeFromString(null, "10.0.0.8", true);
            byte[] file = model.GetFileContent("ComOption", "V2", "");
            // Both texts are emptied before decoding; the exact-string comparison then shows that
            // the decode drops the padding of the fields.
            name.ChangeFromString(null, "", true);
            address.ChangeFromString(null, "", true);
            Assert.True(model.SetFileContent("ComOption", "V2", file, "ComOption", ""));
            Assert.Equal(new[] { "drive7", "10.0.0.8" }, new[] { name.AsString(), address.AsString() });
        }

        [Fact]
        public void Assembly100101Section_CountsTheInputWordsByTheirAssemblyProfile()
        {
            IModel model = start.Drive.ParametersManager.GetModel("DeviceParameters");
            model.GetConfiguration("Files").GetParameter("ComOption").GetAttribute("Data").ChangeFrom(null, Convert.ToBase64String(new byte[2992]), true);
            // Only the P005 entry of the profile is set, so the count written into the block
            // depends on that entry alone.
            model.GetConfiguration("IOScanning").GetParameter("P005").GetAttribute("100/101AssemblyProfile").ChangeFromString(null, "3201", true);
            byte[] file = model.GetFileContent("ComOption", "V1", "");
            // Byte 1 of the block counts the input words up to the last one set in the profile (P005, the fifth).
            Assert.Equal(5, file[new EtherNet.EtherNetConfConstants().Assembly100101_Advanced_DataIndex + 1]);
        }
    }
}
