using System.Linq;
using Xunit;

namespace Tests.Framework
{
    /// <summary>Shared states written in one form by one part and compared in the same form by another.</summary>
    [Collection("Start")]
    public class StateValueTests : Tests.Start.StartFixture
    {
        [Fact]
        public void RefreshConfiguration_EnabledWhileNotConnected_IsDisabledAgain()
        {
            // FortisParametersManagerBrick disables "Refresh Configuration" when it turns enabled while DtmSynchronized reads "SYNC" or "NOCON" (offline).
            start.FunctionsManager.DisableFunctions("RefreshConfiguration");
            start.FunctionsManager.EnableFunctions("RefreshConfiguration");
            Assert.False(start.IsFunctionEnabled("RefreshConfiguration"));
        }

        [Fact]
        public void GoOnline_ToADriveOfANewerParameterVersion_SetsTheDowngradedModeTheFileReadersSwitchOn()
        {
            // The drive stand-in's compatibility object (data/DriveSimulator/Drive.xml, id 144) with a newer parameter version.
            string hex = System.Xml.Linq.XDocument.Load(System.IO.Path.Combine(Tests.Start.StartJobTests.FindDataRoot(), "data", "DriveSimulator", "Drive.xml"))
                .Descendants("Object").First(o => (string)o.Attribute("id") == "144").Attribute("hex").Value;
            byte[] compatibility = Enumerable.Range(0, 62).Select(i => i < hex.Length / 2 ? System.Convert.ToByte(hex.Substring(2 * i, 2), 16) : (byte)0).ToArray();
            compatibility[15] = 1; // word 7: the drive's parameter version, above the project's
            compatibility[29] = 10;
            drive.SetObject(144, compatibility);
            DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = (panel, data) => new object[] { 2, null }; // the topology mismatch offer: refused
            var environment = start.SystemDevice.ExtraDataParametersManager;
            environment.GetAttribute("MDL#Environment|CFG#DeviceStates|PRM#ForwardCompatibility|ATB#value").ChangeFrom(this, true);

            start.GoOnline();

            Assert.Equal("DRIVE_SUP", environment.GetAttribute("MDL#Environment|CFG#States|CFG#AdditionnalStates|CFG#CommunicationMode|PRM#DowngradedMode|ATB#value").AsString());
        }
    }
}
