using System.Collections.Generic;
using DD.FM.Architecture;
using Xunit;

namespace Tests.Framework
{
    /// <summary>Communication services as their first-commit callers read them, against the drive stand-in.</summary>
    [Collection("Start")]
    public class ProtocolCallTests : Tests.Start.StartFixture
    {
        [Fact]
        public void ResetPresetOnline_TheDriveDeletesItsPresetConfiguration()
        {
            List<string> messages = new List<string>();
            // Every confirmation is answered Yes and its first line is kept, so the final message
            // can be compared.
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => { messages.Add(lines[0]); return DD.FM.MsgBt.btYes; };
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => new object[] { 1 };
            Assert.True(start.GoOnline());
            // Services run while going online are skipped by counting only entries added after
            // this index.
            int executed = drive.ExecutedServices.Count;

            Assert.Equal(true, start.RunFunction("ResetPresetSettingService", 10000)[0]);

            lock (drive.ExecutedServices)
            {
                Assert.Contains(0x09A4, drive.ExecutedServices.GetRange(executed, drive.ExecutedServices.Count - executed));
            }
            Assert.Equal(new System.Resources.ResourceManager("CommonDtmFunctions.Properties.Resource", typeof(FortisDtmKernelPresenters.FortisDtmStart).Assembly)
                .GetString("Message_ResetSuccessful"), messages[messages.Count - 1]);
        }
    }
}
