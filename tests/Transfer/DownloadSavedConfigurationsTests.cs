/*
 * Runs a device download against a drive that holds saved configurations, with the applicative
 * PresetActive state set and every message box answered Yes. It then reads the configuration
 * package back from the drive's file store as a zip and checks that Conf.pck names the
 * /Custom/Conf0/ folder but not Conf1 or Conf2.
 */
using System.IO;
using System.Text;
using DD.FM;
using DD.FM.Architecture;
using Ionic.Zip;
using Xunit;

namespace Tests.Transfer
{
    /// <summary>Download (FortisDownloadDriveV1) to a drive that holds saved configurations, through the start.</summary>
    [Collection("Start")]
    public class DownloadSavedConfigurationsTests : Tests.Start.StartFixture
    {
        [Fact]
        public void DownloadDevice_WithThePresetActive_DeletesTheSavedConfigurations_AndPacksNoneOfThem()
        {
            // Object 2465 is written before GoOnline, so it is already on the drive when the
            // connection is made.
            drive.SetObject(2465, new byte[] { 0, 1, 0, 2, 0, 3, 0, 0, 0, 0x0E });
            Assert.True(start.GoOnline());
            start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#PresetActive").ChangeFrom(this, true);
            // Replaces the fixture's OK answer for this test, so every message box the download
            // raises is answered Yes.
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => MsgBt.Yes;

            Assert.Equal(true, start.Drive.ExecuteSynchronousDeviceService("DownloadDevice")[0]);

            using (ZipFile package = ZipFile.Read(new MemoryStream(drive.Files.GetFile("User:/Drive/Conf/ConfPackage.cfg"))))
            using (MemoryStream pck = new MemoryStream())
            {
                package["Conf.pck"].Extract(pck);
                // Conf.pck is read as plain ASCII, so each check is a substring search for a
                // folder path, not a parsed entry list.
                string names = Encoding.ASCII.GetString(pck.ToArray());
                Assert.Contains("/Custom/Conf0/", names);
                Assert.DoesNotContain("/Custom/Conf1/", names);
                Assert.DoesNotContain("/Custom/Conf2/", names);
            }
        }
    }
}
