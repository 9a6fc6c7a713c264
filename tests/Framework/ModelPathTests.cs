using System.Linq;
using System.Xml;
using FortisDtmKernelPresenters.Helpers;
using Xunit;

namespace Tests.Framework
{
    /// <summary>Paths of the parameter models where the program's jobs read what another job wrote under the same name.</summary>
    [Collection("Start")]
    public class ModelPathTests : Tests.Start.StartFixture
    {
        [Fact]
        public void GoOnline_GivesTheDriveIdentificationToTheDeviceExportAndThePrintedTopology()
        {
            // Going online is what runs the topology read, so the characteristics below are only
            // filled after it.
            Assert.True(start.GoOnline());

            // FortisUpdateTopologyFromPhysical reads the drive's objects and its rating in data/TopologyFiles (DRIVE-A: 0.75 kW/1 HP, 2.3 A, 400 V).
            var characteristics = new ReadTopology(start.Kernel).GetCharacteristics();
            Assert.Equal(new[] { "Standard", "400/ThreePhase", "0.75/1", "2.3", "DRIVE-01" },
                new[] { characteristics.HardwareType, characteristics.Voltage, characteristics.Power, characteristics.Current, characteristics.DeviceName });

            XmlDocument table = new XmlDocument();
            // The service returns an object array whose first element is the table as an XML
            // string.
            table.LoadXml((string)start.SystemDevice.ExecuteSynchronousDeviceService("GetTopologyTableToPrint", false, "Hardware")[0]);
            // Matches a Parameter whose Label attribute is Print_Nominal_Current and whose Value
            // attribute is 2.3, the rated current asserted above.
            Assert.NotNull(table.SelectSingleNode("//Parameter[Attribute[@colId='Label' and @value='Print_Nominal_Current'] and Attribute[@colId='Value' and @value='2.3']]"));
        }

        [Fact]
        public void FaultContext_WritesTheStatusWordIntoEP0AndTheBusVoltageIntoULP0()
        {
            byte[] record = new byte[84];
            record[0] = 9;
            // Bytes 16 and 17 hold 0x12 0x34 and bytes 31 and 32 hold 0x01 0x90; every other byte
            // except the first stays zero.
            record[16] = 0x12; record[17] = 0x34; record[31] = 0x01; record[32] = 0x90;
            drive.SetObject(4608, record);
            Assert.True(start.GoOnline());

            Assert.Equal(true, start.Drive.ExecuteSynchronousDeviceService("FaultContextData", new object[] { "PS30", "FLT" })[0]);
            // 4660 is 0x1234, so the status word is read from bytes 16 and 17 with the high byte
            // first.
            Assert.Equal("4660", start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#EP0|ATB#Value").AsString());
            // 400 is 0x0190 from bytes 31 and 32. The null-conditional makes a missing attribute
            // fail the comparison instead of throwing.
            Assert.Equal("400", start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#ULP0|ATB#Value")?.AsString());
        }

        [Fact]
        public void ApplyTopology_CarriesTheSafetyBoardsServiceModeValuesIntoTheNewTopology()
        {
            // {0} is filled with Current or New, which picks the read topology or the one being
            // built.
            const string Board = "MDL#Topology|CFG#System_{0}|CFG#Drive_{0}|CFG#OB3_{0}|PRM#OB3_Identification|ATB#OB3_SM_";
            var topology = start.SystemDevice.ParametersManager;
            topology.GetAttribute(string.Format(Board, "Current") + "DTM_PWD").ChangeFromString(this, "ab12", true);
            topology.GetAttribute(string.Format(Board, "Current") + "DTM_DRV_PWD").ChangeFromString(this, "zz99", true);

            start.SystemDevice.ApplyTopology(false);

            // Both passwords must appear under the New board after the topology is applied.
            Assert.Equal(new[] { "ab12", "zz99" }, new[] { "DTM_PWD", "DTM_DRV_PWD" }.Select(a => topology.GetAttribute(string.Format(Board, "New") + a)?.AsString()));
        }

        [Fact]
        public void ApplyTopology_CarriesNoPasswordOfAnEarlierSafetyBoard()
        {
            const string Board = "MDL#Topology|CFG#System_{0}|CFG#Drive_{0}|CFG#OB3_{0}|PRM#OB3_Identification|ATB#OB3_";
            var topology = start.SystemDevice.ParametersManager;
            topology.GetAttribute(string.Format(Board, "Current") + "SM_DTM_PWD").ChangeFromString(this, "ab12", true);
            start.SystemDevice.ApplyTopology(false);

            // The board now read is no safety board (card type 136), and the new safety board has no password.
            topology.GetAttribute(string.Format(Board, "Current") + "CardType").ChangeFromString(this, "0", true);
            // The New password is cleared so that only ApplyTopology could put "ab12" back there.
            topology.GetAttribute(string.Format(Board, "New") + "SM_DTM_PWD").ChangeFromString(this, "", true);
            start.SystemDevice.ApplyTopology(false);

            // The password from the earlier safety board must not reappear.
            Assert.Equal("", topology.GetAttribute(string.Format(Board, "New") + "SM_DTM_PWD").AsString());
        }
    }
}
