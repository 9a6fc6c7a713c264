using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using MiviRia.InformationTopologyPanel;
using Tests.Start;
using Xunit;

namespace Tests.Framework
{
    /// <summary>The message ids a registered panel and its business presenter exchange, through the start and data/GUIModule/Panels*.xml.</summary>
    [Collection("Start")]
    public class PanelMessageTests : StartFixture
    {
        [Fact]
        public void InformationTab_ShowsTheFirmwareVersionOfOptionBoard3()
        {
            Control panel = Open("TopologyTabPage");
            IList rows = (IList)typeof(FortisInformationTopologyPanel).GetField("infoList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            object slotC = rows[6];
            // The business presenter links the board's version under "OB3_FIRMWARE_VERSION_SELECTED_ITEM_PATH".
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 3 Info.Version").ChangeFrom(this, "V1.7", true);
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => (string)slotC.GetType().GetProperty("Version").GetValue(slotC) == "V1.7");
            Assert.Equal("V1.7", slotC.GetType().GetProperty("Version").GetValue(slotC));
        }
    }
}
