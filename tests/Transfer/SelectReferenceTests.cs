/*
 * Exports a project whose NCV and VCAL match two references, then imports that package and lets
 * the reference picker choose between them. The ComplexDialogAnswer hook opens the requested panel
 * in the fixture's form, gives it the data the import sent, checks the two offered references,
 * selects DRIVE-B, clicks OK and returns the picker's own Result to the import.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BriraTix.ImportExport;
using DD.FM.Architecture;
using Xunit;

namespace Tests.Transfer
{
    /// <summary>An imported package whose rating matches two references: the reference picker of SetDataFromImport.</summary>
    [Collection("Start")]
    public class SelectReferenceTests : Tests.Start.StartFixture
    {
        [Fact]
        public void SetDataFromImport_OfARatingWithTwoReferences_AppliesTheOneChosenInThePicker()
        {
            // DRIVE-B and DRIVE-C share NCV 5, VCAL 400, Standard (data/TopologyFiles/ReferenceFilterConfiguration.xml).
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#NCV|ATB#Value").ChangeFromString(this, "5");
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#VCAL|ATB#Value").ChangeFromString(this, "400");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");
            // The file dialog hook points the export at a unique temporary file, which is read
            // into bytes and deleted before the import.
            FunctionsManagerBrick.FileDialogAnswer = s => { s.SelectedFile = file; return new object[] { 1, s }; };
            start.RunFunction("ExportService", 20000);
            byte[] package = File.ReadAllBytes(file);
            File.Delete(file);
            string shown = null;
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) =>
            {
                shown = id;
                SelectReferenceForImportDialog picker = (SelectReferenceForImportDialog)Open(id);
                // The picker is given the import's data before its list is checked.
                picker.SetUserData(data);
                ListBox list = (ListBox)picker.Controls.Find("listReferences", true)[0];
                Assert.Equal(new[] { "DRIVE-B", "DRIVE-C" }, list.Items.Cast<string>());
                list.SelectedItem = "DRIVE-B";
                ((Button)picker.Controls.Find("buttonOk", true)[0]).PerformClick();
                // Returning the picker's Result hands the import the answer of the real dialog
                // instead of a made-up one.
                return picker.Result;
            };

            Assert.Equal(true, start.SystemDevice.ExecuteSynchronousDeviceService("SetDataFromImport", package)[0]);

            Assert.Equal("SelectReferenceForImportDialog", shown);
            // The reference selected in the picker ends up as the topology's Drive_Reference.
            Assert.Equal("DRIVE-B", start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference").AsString());
        }
    }
}
