/*
 * Runs the export, loader export, service authorization, project import, spreadsheet import and
 * topology print services of a FortisDtmStart connected to a SimulatedDrive, and checks what each
 * one returns or changes. Unlike the neighbouring tests it builds the drive and the start itself
 * instead of deriving from StartFixture, so no message box answer is preset. Dispose clears the
 * dialog hooks the tests install, then disposes the start before stopping the drive. Ram reaches
 * the RAM values of the device parameters model, where tests change a value around a transfer to
 * see whether the transfer brings it back.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using ArchitectureLayer.Services;
using CommonDtmShared.ImportExport;
using DD.FM.Architecture;
using DriveSimulator;
using FortisDtmKernelPresenters;
using Ionic.Zip;
using Xunit;

namespace Tests.Transfer
{
    /// <summary>The export, spreadsheet import and topology print jobs through the start.</summary>
    [Collection("Start")]
    public class ExportImportTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own drive and start.
        /// </summary>
        private readonly SimulatedDrive drive;
        private readonly FortisDtmStart start;

        public ExportImportTests()
        {
            string root = Tests.Start.StartJobTests.FindDataRoot();
            drive = new SimulatedDrive(Path.Combine(root, "data", "DriveSimulator", "Drive.xml"));
            // The start is given drive.Port as read after Start, not a fixed number.
            drive.Start(0);
            start = new FortisDtmStart(root, drive.Port);
        }

        public void Dispose()
        {
            // These hooks are static on FunctionsManagerBrick and outlive this instance, so they
            // are reset here before the next test sets its own.
            FunctionsManagerBrick.ComplexDialogAnswer = null;
            FunctionsManagerBrick.FileDialogAnswer = null;
            start.Dispose();
            drive.Stop();
        }

        /// <summary>
        /// Builds the path of one RAM parameter's Value; for "BFR" it is
        /// MDL#DeviceParameters|CFG#RAM|PRM#BFR|ATB#Value.
        /// </summary>
        private ParametersManager.Valorizations.Attributes.IAttribute Ram(string name)
        {
            return start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#" + name + "|ATB#Value");
        }

        [Fact]
        public void Export_GraphicalTerminal_GivesTheProjectPackageWithTheValueThatComesBack()
        {
            // BFR is 1 during the export and set to 0 afterwards, so reading 1 at the end proves
            // that the file taken from the package restored it.
            Ram("BFR").ChangeFromString(this, "1");

            XmlDocument answer = new XmlDocument();
            // Result 0 is an XML string whose root carries a success attribute and, as inner text,
            // the base64 of a zip package.
            answer.LoadXml((string)start.SystemDevice.ExecuteSynchronousDeviceService("Export", "<Export formatId=\"GraphicalTerminal\" />")[0]);
            Assert.Equal("True", answer.DocumentElement.GetAttribute("success"));
            byte[] file;
            using (ZipFile package = ZipFile.Read(new MemoryStream(Convert.FromBase64String(answer.DocumentElement.InnerText))))
            using (MemoryStream content = new MemoryStream())
            {
                Assert.Contains("MANIFEST.MF", package.EntryFileNames);
                package["Custom/ConfCmn/CfgCommonNotFactVar.cfg"].Extract(content);
                file = content.ToArray();
            }
            Ram("BFR").ChangeFromString(this, "0");

            // Writes the extracted file back into the DeviceParameters model under slot
            // Custom/ConfCmn, version V1.
            Assert.True(start.Drive.ParametersManager.GetModel("DeviceParameters").SetFileContent("CfgCommonNotFactVar", "V1", file, "Custom/ConfCmn", ""));
            Assert.Equal("1", Ram("BFR").AsString());
        }

        [Fact]
        public void Export_GraphicalTerminal_TakesTheSafetyConfigurationOnceASafetyModuleIsFitted()
        {
            // Each call runs a new GraphicalTerminal export and returns its entry names, so the
            // package can be compared before and after the topology change.
            Func<string[]> export = () =>
            {
                XmlDocument answer = new XmlDocument();
                answer.LoadXml((string)start.SystemDevice.ExecuteSynchronousDeviceService("Export", "<Export formatId=\"GraphicalTerminal\" />")[0]);
                using (ZipFile package = ZipFile.Read(new MemoryStream(Convert.FromBase64String(answer.DocumentElement.InnerText))))
                {
                    return System.Linq.Enumerable.ToArray(package.EntryFileNames);
                }
            };
            Assert.DoesNotContain("Modules/Conf/C/SFTY/SftyConfig.cfg", export());

            // Setting Drive_O3CT to 136 is the one change made between the two exports.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_O3CT").ChangeFromString(this, "136");

            Assert.Contains("Modules/Conf/C/SFTY/SftyConfig.cfg", export());
        }

        [Fact]
        public void Export_Loader_GivesTheDriveFilesInTheLoaderConfigurationFile()
        {
            XmlDocument answer = new XmlDocument();
            // The Loader format answers with a configuration document rather than a base64
            // package.
            answer.LoadXml((string)start.SystemDevice.ExecuteSynchronousDeviceService("Export", "<Export formatId=\"Loader\" />")[0]);

            Assert.Equal("True", answer.DocumentElement.GetAttribute("success"));
            // The start was never taken online in this test, so the transfer mode on the root's
            // first child reads OFFLINE.
            Assert.Equal("OFFLINE", ((XmlElement)answer.DocumentElement.FirstChild).GetAttribute("SystemCfgTransferMode"));
            XmlElement device = (XmlElement)answer.SelectSingleNode("//Device[@DeviceID='DEV#Drive']");
            Assert.NotEmpty(device.SelectSingleNode("DeviceCompatibilityData").InnerText);
            XmlElement file = (XmlElement)device.SelectSingleNode("ConfigurationSlot[@ConfigurationSlotID='Custom/ConfCmn']/CfgFile[@CfgFileID='CfgCommonNotFactVar.cfg']");
            // DataSize holds the length of the file element's inner text, written as a decimal
            // string.
            Assert.Equal(file.InnerText.Length.ToString(), file.GetAttribute("DataSize"));
        }

        [Fact]
        public void CheckIsServiceAuthorized_RefusesTheGraphicalTerminalExportWhileTheSafetyConfigurationIsNotValidated()
        {
            string shown = null;
            // Records which panel the check opens and answers 0 to it.
            FunctionsManagerBrick.ComplexDialogAnswer = (panel, data) => { shown = panel; return new object[] { 0 }; };
            // Index 1 of the service's answer holds the ServiceResult; the check is a delegate so
            // it can run once before and once after the topology change.
            Func<object> check = () => start.SystemDevice.ExecuteSynchronousDeviceService("CheckIsServiceAuthorized", "ExportGraphicalTerminalData")[1];
            Assert.Equal(ServiceResult.Authorized, check());

            // A safety board (O3CT 136) whose configuration file does not start with 1.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_O3CT").ChangeFromString(this, "136");

            // Once the board is fitted the check refuses, and the SafetyStoreToDeviceWarning
            // dialog is the one that was opened.
            Assert.Equal(ServiceResult.NotAuthorized, check());
            Assert.Equal("SafetyStoreToDeviceWarning", shown);
        }

        [Fact]
        public void SetDataFromImport_ImportsThePackageTheProgramExported()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");
            // The file dialog hook puts the unique temporary path into the settings it is given
            // and answers 1 with those settings, so the export writes there.
            FunctionsManagerBrick.FileDialogAnswer = s => { s.SelectedFile = file; return new object[] { 1, s }; };
            Ram("STMO").ChangeFromString(this, "6");
            start.RunFunction("ExportService", 20000);
            // STMO is 6 in the exported package and 2 afterwards, so reading 6 after the import
            // proves the package was applied.
            Ram("STMO").ChangeFromString(this, "2");
            byte[] package = File.ReadAllBytes(file);
            // The bytes are read before the temporary file is deleted, because the import service
            // takes the bytes and not a path.
            File.Delete(file);

            // The package's compatibility file names the drive family (PWT) that keeps the drive device loaded.
            Assert.Equal(true, start.SystemDevice.ExecuteSynchronousDeviceService("SetDataFromImport", package)[0]);

            Assert.Equal("6", Ram("STMO").AsString());
        }

        [Fact]
        public void ExcelData_ImportsTheValuesOnTheDrive_AndListsTheOutOfRangeOne()
        {
            object[] summary = null;
            // Keeps the data handed to the summary dialog and answers it with null.
            FunctionsManagerBrick.ComplexDialogAnswer = (panel, data) => { summary = data; return null; };
            string info = "DRIVE-A|V2.4", entries = "FRY|7$HSP|70000$";
            byte[] file = Encoding.ASCII.GetBytes("2" + (char)2 + info.Length + (char)2 + entries.Length + info + entries);

            // The spreadsheet bytes travel base64 encoded inside a Data element.
            object[] result = start.SystemDevice.ExecuteSynchronousDeviceService("ExcelData", "<Data>" + Convert.ToBase64String(file) + "</Data>");

            Assert.Equal(true, result[0]);
            Assert.Equal("7", Ram("FRY").AsString());
            // HSP was sent as 70000 but reads 50, so the value was not written and HSP becomes the
            // refused entry checked below.
            Assert.Equal("50", Ram("HSP").AsString());
            // Index 0 of the summary data holds the refused entries; exactly one is expected.
            ImportData refused = Assert.Single(Assert.IsAssignableFrom<System.Collections.Generic.IEnumerable<ImportData>>(summary[0]));
            Assert.Equal("HSP", refused.ImportParamId);
            Assert.False(refused.IsInRagne);
            // The spreadsheet's reference sets the topology (data/TopologyFiles/ReferenceFilterConfiguration.xml).
            Assert.Equal("DRIVE-A", start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference").AsString());
        }

        [Fact]
        public void ExcelData_ImportsTheKnownValues_AndListsAnUnknownParameter()
        {
            object[] summary = null;
            FunctionsManagerBrick.ComplexDialogAnswer = (panel, data) => { summary = data; return null; };
            // XYZ is not a parameter of the model; FRY follows it in the same payload, so an
            // unknown id must not stop the entries after it.
            string info = "DRIVE-A|V2.4", entries = "XYZ|1$FRY|7$";
            byte[] file = Encoding.ASCII.GetBytes("2" + (char)2 + info.Length + (char)2 + entries.Length + info + entries);

            start.SystemDevice.ExecuteSynchronousDeviceService("ExcelData", "<Data>" + Convert.ToBase64String(file) + "</Data>");

            Assert.Equal("7", Ram("FRY").AsString());
            ImportData refused = Assert.Single(Assert.IsAssignableFrom<System.Collections.Generic.IEnumerable<ImportData>>(summary[0]));
            Assert.Equal("XYZ", refused.ImportParamId);
        }

        [Fact]
        public void GetTopologyTableToPrint_GivesTheHardwareSheetOfTheTopology()
        {
            // A recognisable serial number is written into the topology so its row can be found in
            // the printed sheet.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Product serial number").ChangeFromString(this, "SN42");

            XmlDocument table = new XmlDocument();
            // The sheet name "Hardware" is passed with false and comes back as the root's label
            // attribute.
            table.LoadXml((string)start.SystemDevice.ExecuteSynchronousDeviceService("GetTopologyTableToPrint", false, "Hardware")[0]);

            Assert.Equal("Hardware", table.DocumentElement.GetAttribute("label"));
            // Finds the Parameter row whose Value column holds SN42, then checks that its Label
            // column reads Print_Serial_Number.
            XmlElement serial = (XmlElement)table.SelectSingleNode("//Parameter[Attribute[@colId='Value' and @value='SN42']]");
            Assert.Equal("Print_Serial_Number", ((XmlElement)serial.SelectSingleNode("Attribute[@colId='Label']")).GetAttribute("value"));
        }
    }
}
