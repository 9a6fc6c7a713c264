/*
 * Encodes the safety configuration file with CRC1 4660 (0x1234) and CRC2 22136 (0x5678), then
 * decodes it. The board's Safety_CRCs configuration must then hold a validity of 3 and both CRCs.
 * The drive and the start live only inside using blocks, so both are disposed even when an assert
 * fails.
 */
using System.IO;
using System.Linq;
using DriveSimulator;
using FortisDtmKernelPresenters;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Configurations;
using ParametersManager.Valorizations.Model;
using Xunit;

namespace Tests.Safety
{
    /// <summary>The safety file's trailer (validity, CRC1, CRC2) written by SafetyConfigurationEncoder with the drive's CRCs and read back on upload.</summary>
    [Collection("Start")]
    public class SafetyFileCrcTests
    {
        [Fact]
        public void UploadReadsBackTheValidityAndCrcsTheFileCarries()
        {
            string root = Tests.Start.StartJobTests.FindDataRoot();
            using (var drive = new SimulatedDrive(Path.Combine(root, "data", "DriveSimulator", "Drive.xml")))
            {
                drive.Start(0);
                using (var start = new FortisDtmStart(root, drive.Port))
                {
                    IModel model = start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel").GetModel("DeviceParameters");
                    // A plain encode runs first; the encode with UpdateValidityAndCRCs then
                    // supplies both CRCs.
                    model.GetFileContent("CfgSafetyConfigurationVar", "V1");
                    byte[] file = model.GetFileContent("CfgSafetyConfigurationVar", "V1", "UpdateValidityAndCRCs", (ushort)4660, (ushort)22136);

                    // The decode goes through the drive model, but the CRCs land in the OB3
                    // board's model, which is why they are read from the other brick.
                    Assert.True(model.SetFileContent("CfgSafetyConfigurationVar", "V1", file, "", ""));
                    IConfiguration crcs = start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>("FORTIS#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel")
                        .GetModel("DeviceParameters").GetConfiguration("Safety_CRCs");
                    Assert.Equal(new[] { "3", "4660", "22136" }, new[] { "DataValidity", "CRC1", "CRC2" }.Select(id => crcs.GetParameter(id).GetAttributeValue("Value")).ToArray());
                }
            }
        }
    }
}
