using System;
using DD.FM;
using DD.FM.Architecture;
using FortisDtmKernelPresenters;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using Xunit;

namespace Tests.Pm
{
    /// <summary>The option board's Ethernet file (ComOption: 030 over the 090 sections) through the start: what it encodes decodes back.</summary>
    [Collection("Start")]
    public class EthernetBoardFileTests : IDisposable
    {
        private readonly FortisDtmStart start;

        public EthernetBoardFileTests()
        {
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
            model.GetConfiguration("Files").GetParameter("ComOption").GetAttribute("Data").ChangeFrom(null, Convert.ToBase64String(new byte[3046]), true);
            for (int i = 0; i < ids.Length; i++)
            {
                rstp.GetParameter(ids[i]).GetAttribute("Value").ChangeFromString(null, (10 + i).ToString(), true);
            }
            byte[] file = model.GetFileContent("ComOption", "V2", "");
            foreach (string id in ids)
            {
                rstp.GetParameter(id).GetAttribute("Value").ChangeFromString(null, "0", true);
            }
            Assert.True(model.SetFileContent("ComOption", "V2", file, "ComOption", ""));
            Assert.Equal(new[] { "10", "11", "12", "13" }, Array.ConvertAll(ids, id => rstp.GetParameter(id).GetAttribute("Value").AsString()));
        }
    }
}
