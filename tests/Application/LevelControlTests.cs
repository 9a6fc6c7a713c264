/*
 * Checks the level control page of the monitoring tab. The drive's register is seeded with 57 and
 * the start goes online. The monitoring tab is activated and its LevelControl node selected. The
 * test then waits until the page's level label reads "57%" and checks that the drive is running
 * SketchViewMonitoringService.
 */
using System.Linq;
using System.Windows.Forms;
using CommonFmkHmiLib.TreeViewScreenPanel;
using Tests.Diagnostics;
using Tests.Start;
using Xunit;

namespace Tests.ApplicationScreens
{
    [Collection("Start")]
    public class LevelControlTests : StartFixture
    {
        [Fact]
        public void LevelControl_ShowsTheTankLevelTheSketchViewMonitoringReads()
        {
            // The register is written before going online, so the value is already in the drive
            // when the monitoring starts reading it.
            drive.SetRegister(19120, 57);
            Assert.True(start.GoOnline());
            form.Controls.Add(start.DeviceView);
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "MonitoringTabPage");
            form.Show();
            var screen = (TreeViewScreenPanel)start.GuiManager.GetPanelData("MonitoringTabPage").Panel;
            screen.SelectNodeByPath("LevelControl");
            // Find searches all nested controls. Single fails the test if the label is missing or
            // appears more than once.
            Label level = (Label)((Control)screen.CurrentSelectedPanel).Controls.Find("lblLevelValue", true).Single();

            // Online with the monitoring tab shown, the page's selection starts the monitoring of the level group.
            DiagnosticJobTests.Pump(() => level.Text == "57%");
            // Checked again after the wait, so a wait that ended without a match fails here with
            // the label's actual text.
            Assert.Equal("57%", level.Text);
            Assert.True(start.Drive.IsServiceRunning("SketchViewMonitoringService"));
        }
    }
}
