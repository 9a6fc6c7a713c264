/*
 * Checks that the summary's drive-state control follows an HMIS change made on the drive while the
 * panel is open, reusing DiagnosticJobTests.Pump to let the asynchronous update arrive.
 */
using System.Linq;
using System.Windows.Forms;
using SyroNix.Diagnostic;
using Tests.Start;
using Xunit;

namespace Tests.Diagnostics
{
    /// <summary>Live updates of the diagnostic screens through the start, against the simulated drive on 127.0.0.1.</summary>
    [Collection("Start")]
    public class DiagnosticsSummaryUpdateTests : StartFixture
    {
        [Fact]
        public void DiagnosticsSummary_ShowsTheDriveStateTheDriveChangesTo()
        {
            Control panel = Open("DiagnosticsSummary");
            SummaryLabelValueControl state = (SummaryLabelValueControl)panel.Controls.Find("ucDriveState", true).Single();

            // Written after Open, so only a live update can change the value shown.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#Value").ChangeFromString(this, "RUN");
            DiagnosticJobTests.Pump(() => state.LabelValue == "RUN");

            Assert.Equal("RUN", state.LabelValue);
        }
    }
}
