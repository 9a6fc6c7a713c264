using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceView;
using DeviceView.ActionArea.UI;
using DeviceView.TabsPanel;
using DriveSimulator;
using FortisDtmKernelPresenters;
using Xunit;

namespace Tests.View
{
    /// <summary>The device view the start opens (panel "DeviceView" of data/GUIModule/Panels.xml) in a window.</summary>
    [Collection("Start")]
    public class DeviceViewTests : IDisposable
    {
        private readonly SimulatedDrive drive;
        private readonly FortisDtmStart start;
        private readonly Form form = new Form { Width = 900, Height = 700 };

        public DeviceViewTests()
        {
            string root = Tests.Start.StartJobTests.FindDataRoot();
            drive = new SimulatedDrive(Path.Combine(root, "data", "DriveSimulator", "Drive.xml"));
            drive.Start(0);
            start = new FortisDtmStart(root, drive.Port);
            form.Controls.Add(start.DeviceView);
            form.Show();
            Pump();
        }

        public void Dispose()
        {
            form.Dispose();
            start.Dispose();
            drive.Stop();
        }

        private static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private DeviceViewPanel View
        {
            get { return Assert.IsType<DeviceViewPanel>(start.DeviceView); }
        }

        private string[] Tabs
        {
            get { return View.Tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray(); }
        }

        private void Set(string path, string value)
        {
            start.SystemDevice.ExtraDataParametersManager.GetAttribute(path).ChangeFromString(this, value);
            Pump();
        }

        [Fact]
        public void TheTabServicesChangeTheTabControl()
        {
            Assert.Contains("Scope", Tabs);
            var services = start.Kernel.ServicesManager;
            services.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", "DEV#Drive", "ScopeTabPage", false);
            services.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", "DEV#Drive", "DiagnosticTabPage", false);
            services.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "OperateTab");

            Assert.DoesNotContain("Scope", Tabs);
            Assert.False(View.Tabs.TabPages.Cast<TabPageEx>().Single(p => p.Text == "Diagnostic").Selectable);
            Assert.Equal("Operate", View.Tabs.SelectedTab.Text);
            Assert.IsType<Operate.HMI.OperatePanel>(View.Tabs.SelectedTab.Controls[0]);
            Assert.Single(Tabs, "Operate");
        }

        [Fact]
        public void AClosedTabIsReopenedFromTheTabMenu()
        {
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.RemoveTab", "DEV#Drive", "ScopeTabPage");
            Assert.DoesNotContain("Scope", Tabs);

            View.Tabs.AddClosedTabPageToContextMenu("Scope");
            View.Tabs.ContextMenuStrip.Items[0].PerformClick();

            Assert.Contains("Scope", Tabs);
            Assert.Equal(0, View.Tabs.ContextMenuStrip.Items.Count);
        }

        [Fact]
        public void TheActionAreaShowsTheActionPanelsOfEachDevice()
        {
            ActionArea area = All(View).OfType<ActionArea>().Single();
            Assert.Single(All(area).OfType<GlobalActionControl>());

            area.SetPropertyValue("UNREGISTER_CLIENT", new object[] { "DEV#Drive" });
            area.SetPropertyValue("REGISTER_CLIENT", new object[] { "System" });
            Assert.Empty(All(area).OfType<GlobalActionControl>());
            area.SetPropertyValue("REGISTER_CLIENT", new object[] { "DEV#Drive" });
            Assert.Single(All(area).OfType<GlobalActionControl>());
        }

        [Fact]
        public void MyDeviceLocatesTheDeviceAndFollowsTheModel()
        {
            Control range = All(View).First(c => c.Name == "lblDTMRange");
            Assert.Equal("Variable speed drive", range.Text);
            Set("MDL#LocalizableDatas|CFG#DeviceView.TabsPanel.TopologyPanel|ATB#topologyTabPage.ProductRange.name", "Drive B");
            Assert.Equal("Drive B", range.Text);

            // The locate-device toggle runs the system's DataVisualizationService: a visual localization request to the drive.
            Assert.True(start.GoOnline());
            int executed = drive.ExecutedServices.Count;
            ((Button)All(View).First(c => c.Name == "dataVisualizationButton")).PerformClick();
            for (int i = 0; i < 50 && drive.ExecutedServices.Count == executed; i++)
            {
                Pump();
            }
            Assert.Equal(executed + 1, drive.ExecutedServices.Count);

            Set("MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text", "Motor hot");
            Assert.Equal("Motor hot", All(View).OfType<GUILibrary.Panels.StatusBarPanel>().Single().GetArea("WarningMessage_Area").Text);
        }

        [Fact]
        public void TheDeviceAndFaultStatusShowWhileConnected()
        {
            Control status = All(View).OfType<HMIDeviceLibrary.DeviceStatus.DeviceStatusPanel>().Single();
            Assert.False(status.Visible);
            Assert.Equal("Not connected", All(View).Single(c => c.Name == "synchronizationLabel").Text);
            Assert.True(start.GoOnline());
            Pump();
            Assert.True(status.Visible);
            Assert.Equal("No Error", All(View).Single(c => c.Name == "faultLabel").Text);
            Assert.True(start.Disconnect());
            Pump();
            Assert.False(status.Visible);
        }

        [Fact]
        public void TheDangerScreenAcceptsTheFirstConnectOnlyWithAltF()
        {
            bool confirm = false;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var warning = Application.OpenForms.Cast<Form>().SelectMany(All).OfType<GUIDeviceLibrary.SafetyPopup.WarningMessage>().FirstOrDefault();
                if (warning == null)
                {
                    return;
                }
                if (confirm)
                {
                    var key = Message.Create(warning.Handle, 0x0104, (IntPtr)(int)(Keys.F | Keys.Alt), IntPtr.Zero);
                    warning.PreProcessMessage(ref key);
                }
                else
                {
                    All(warning).OfType<Button>().Single().PerformClick();
                }
            };
            timer.Start();
            Func<object> connect = () => start.SystemDevice.ExecuteSynchronousDeviceService("CheckIsServiceAuthorized", "Connect")[1];
            Assert.Equal(ArchitectureLayer.Services.ServiceResult.ServiceRejected, connect());
            confirm = true;
            Assert.Equal(ArchitectureLayer.Services.ServiceResult.ServiceAccepted, connect());
            confirm = false;
            Assert.Equal(ArchitectureLayer.Services.ServiceResult.ServiceAccepted, connect());
            timer.Dispose();
        }

        [Fact]
        public void ThePrintSelectionShowsTheActiveContextAndCancelRestoresTheChoice()
        {
            var manager = new SYSATIX.PrintManager.Services.PrintableDataSetContextManager();
            var set = manager.ActivateContext("Device").Add(new SYSATIX.PrintManager.Services.PrintableDataSet("Settings", "Settings"));
            var motor = set.RootPrintableDataElement.Add(new SYSATIX.PrintManager.Services.PrintableDataElement("Motor", "Motor"));
            set.RootPrintableDataElement.Add(new SYSATIX.PrintManager.Services.PrintableDataElement("Io", "Io") { IsEnabled = false });
            manager.GetContext("Device").Add(new SYSATIX.PrintManager.Services.PrintableDataSet("Off", "Off") { IsEnabled = false });
            start.GuiManager.SetFunctionalProperty("PrintManagerScreen", "PrintableDataSetContextManager", manager);
            Control screen = start.GuiManager.OpenPanel("PrintManagerScreen");
            TreeView tree = All(screen).OfType<TreeView>().Single();
            Assert.Equal("Settings/Motor", string.Join("|", tree.Nodes.Cast<TreeNode>().Select(n => n.Text + "/" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text)))));

            motor.IsSelected = false;
            Assert.False(tree.Nodes[0].Nodes[0].Checked);
            All(screen).OfType<GUILibraryInterfaces.DialogBox.CommandBar>().Single().buttonCancel.PerformClick();
            Assert.True(motor.IsSelected);
            Assert.True(tree.Nodes[0].Nodes[0].Checked);
            start.GuiManager.ClosePanel("PrintManagerScreen");
        }

        [Fact]
        public void TheCommissioningWizardReadsItsMainMenusFromItsModel()
        {
            var wizard = (HMIDeviceLibrary.Commissioning.CRContainerPanel)start.GuiManager.OpenPanel("CommissiongReportPanel");
            var presenter = (HMIDeviceLibrary.Commissioning.CRContainerPanelHMIPresenter)wizard.CurrentHMIPresenter;
            var headers = presenter.GetPanelHeaderDetails();
            Assert.Equal("Commissioning", headers.Context);
            Assert.Equal("General:Motor,Ramps", string.Join("|", headers.HeaderLabels.Select(h => h.HeaderName + ":" + string.Join(",", h.PageGroups.SelectMany(g => g.PanelMenusList).Select(p => p.PanelName)))));
            Assert.Null(wizard.DataModel);
            Assert.EndsWith("Pages.dll", (string)presenter.SendPerformActionRequest("GetAssemblyPath", "Pages.dll"));
            start.GuiManager.ClosePanel("CommissiongReportPanel");
        }

        [Fact]
        public void TheMonitoringTabShowsTheValuesOfItsNode()
        {
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "MonitoringTabPage");
            Pump();
            var screen = Assert.IsType<global::DeviceView.TabsPanel.MonitoringPanel.MonitoringPanel>(View.Tabs.SelectedTab.Controls[0]);
            Assert.Equal(new[] { "Motor", "Gauges", "Linear gauge", "LED" }, screen.TreeViews[0].AllNodes().Select(n => n.Text).ToArray());
            var values = Assert.IsType<HMIDeviceLibrary.Monitoring.MonitoringDynamicPanel>(screen.CurrentSelectedPanel);
            var speed = Assert.IsType<HMIDeviceLibrary.Monitoring.MonitoringDynamicPanelChild>(values.CurrentCachedChild);
            Assert.Equal("MDL#DeviceParameters|CFG#RAM|PRM#SPD", speed.CurrentParameterId);

            values.Controls.Add(speed);
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#SPD|ATB#Value").ChangeFromString(this, "42");
            Pump();
            Assert.Equal("42", speed.Controls.OfType<TableLayoutPanel>().First().Controls.OfType<Label>().Last().Text);

            screen.SelectNodeByPath("Gauges.Linear");
            Pump();
            Assert.IsType<GeneratedPanels.LinearGauge>(screen.CurrentSelectedPanel);
        }
    }
}
