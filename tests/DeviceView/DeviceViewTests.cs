/*
 * Runs the device view the start builds inside a real window and drives it through kernel
 * services, reflection on protected handlers, button clicks and edits in its controls. Each test
 * constructs a simulated drive from Drive.xml, a start connected to that drive's port, and a shown
 * form that hosts the view. Dispose tears them down again. Pump runs the window message queue for
 * a while, so bound controls can catch up after each change. All walks a control tree, and the
 * View and Tabs helpers give the tests typed access to the panel and its tab texts. Tests that
 * replace the static dialog hook always restore it in a finally block.
 */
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

        /// <summary>
        /// Each test gets a new drive, start and window, because xUnit builds a new instance per
        /// test.
        /// </summary>
        public DeviceViewTests()
        {
            string root = Tests.Start.StartJobTests.FindDataRoot();
            drive = new SimulatedDrive(Path.Combine(root, "data", "DriveSimulator", "Drive.xml"));
            drive.Start(0);
            // The start connects to whatever port the drive reports after Start, so the drive must
            // be started first.
            start = new FortisDtmStart(root, drive.Port);
            form.Controls.Add(start.DeviceView);
            form.Show();
            // One pump lets the freshly shown form finish its initial layout and event handling
            // before any test looks at it.
            Pump();
        }

        public void Dispose()
        {
            // The window is disposed first, then the start, and finally the drive it was talking
            // to.
            form.Dispose();
            start.Dispose();
            drive.Stop();
        }

        /// <summary>
        /// Twenty rounds of DoEvents with 10 ms sleeps give at least about 200 ms of message
        /// processing on the test thread. That is long enough for posted updates and timers to run.
        /// </summary>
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
            // Lazy depth-first walk: each child is yielded before its own descendants. The control
            // passed in is not included.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private DeviceViewPanel View
        {
            // IsType fails the test if the start's device view is not a DeviceViewPanel; otherwise
            // it returns the cast panel.
            get { return Assert.IsType<DeviceViewPanel>(start.DeviceView); }
        }

        private string[] Tabs
        {
            get { return View.Tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray(); }
        }

        private void Set(string path, string value)
        {
            // Changes an attribute of the system device's extra data, then pumps so controls bound
            // to it are refreshed before the caller asserts.
            start.SystemDevice.ExtraDataParametersManager.GetAttribute(path).ChangeFromString(this, value);
            Pump();
        }

        [Fact]
        public void TheTabServicesChangeTheTabControl()
        {
            Assert.Contains("Scope", Tabs);
            var services = start.Kernel.ServicesManager;
            // Tabs are addressed by page ids such as "ScopeTabPage", while the assertions read the
            // shown texts such as "Scope".
            services.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", "DEV#Drive", "ScopeTabPage", false);
            services.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", "DEV#Drive", "DiagnosticTabPage", false);
            services.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "OperateTab");

            Assert.DoesNotContain("Scope", Tabs);
            Assert.False(View.Tabs.TabPages.Cast<TabPageEx>().Single(p => p.Text == "Diagnostic").Selectable);
            Assert.Equal("Operate", View.Tabs.SelectedTab.Text);
            Assert.IsType<Operate.HMI.OperatePanel>(View.Tabs.SelectedTab.Controls[0]);
            // Single with a value checks that exactly one tab is titled "Operate", so activating
            // it did not add a duplicate.
            Assert.Single(Tabs, "Operate");
        }

        [Fact]
        public void CtrlAltROnTheTabsAsksForTheServicesPassword()
        {
            var asked = new List<string>();
            // The static dialog hook records every asked dialog id instead of showing a dialog. It
            // is static, so the finally block restores it for the following tests.
            DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { asked.Add(id); return new object[] { 0 }; };
            // OnKeyDown is protected, so it is called through reflection to feed the key straight
            // to the tab control.
            var keyDown = typeof(CustomTabControl).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            try
            {
                // Ctrl+R without Alt must not ask for anything; only Ctrl+Alt+R opens the password
                // dialog.
                keyDown.Invoke(View.Tabs, new object[] { new KeyEventArgs(Keys.Control | Keys.R) });
                Assert.Empty(asked);
                keyDown.Invoke(View.Tabs, new object[] { new KeyEventArgs(Keys.Control | Keys.Alt | Keys.R) });
                Assert.Equal(new[] { "DiagnosticServicesPasswordDialogBox" }, asked);
            }
            finally
            {
                DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = null;
            }
        }

        [Fact]
        public void AClosedTabIsReopenedFromTheTabMenu()
        {
            // RemoveTab takes the page out of the tab control.
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.RemoveTab", "DEV#Drive", "ScopeTabPage");
            Assert.DoesNotContain("Scope", Tabs);

            View.Tabs.AddClosedTabPageToContextMenu("Scope");
            // Clicking the menu entry reopens the page and removes the entry, which leaves the
            // context menu empty.
            View.Tabs.ContextMenuStrip.Items[0].PerformClick();

            Assert.Contains("Scope", Tabs);
            Assert.Equal(0, View.Tabs.ContextMenuStrip.Items.Count);
        }

        [Fact]
        public void TheActionAreaShowsTheActionPanelsOfEachDevice()
        {
            // Exactly one action area exists, and with the drive registered it shows one
            // GlobalActionControl.
            ActionArea area = All(View).OfType<ActionArea>().Single();
            Assert.Single(All(area).OfType<GlobalActionControl>());

            area.SetPropertyValue("UNREGISTER_CLIENT", new object[] { "DEV#Drive" });
            // After the drive is unregistered, the "System" client shows no GlobalActionControl.
            // Registering the drive again brings back exactly one.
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
            // The product range label follows the localizable data attribute as soon as it
            // changes.
            Set("MDL#LocalizableDatas|CFG#DeviceView.TabsPanel.TopologyPanel|ATB#topologyTabPage.ProductRange.name", "Drive B");
            Assert.Equal("Drive B", range.Text);
            Set("MDL#LocalizableDatas|CFG#DeviceView.TabsPanel.TopologyPanel|ATB#topologyTabPage.DeviceLogo.bitmapPath", "data/Bitmaps/CAImages/No_Image.png");
            // The width read from the new image shows that the logo was reloaded from the changed
            // bitmap path.
            Assert.Equal(16, ((PictureBox)All(View).First(c => c.Name == "deviceBitmap")).Image.Width);

            // The locate-device toggle runs the system's DataVisualizationService: a visual localization request to the drive.
            Assert.True(start.GoOnline());
            // The count is taken before the click, so the check below proves exactly one new
            // service was executed by the click.
            int executed = drive.ExecutedServices.Count;
            ((Button)All(View).First(c => c.Name == "dataVisualizationButton")).PerformClick();
            // Up to 50 pumps, at least about 10 s, wait for the drive to record a service. The
            // loop stops as soon as the count changes.
            for (int i = 0; i < 50 && drive.ExecutedServices.Count == executed; i++)
            {
                Pump();
            }
            Assert.Equal(executed + 1, drive.ExecutedServices.Count);

            // The status bar area named WarningMessage_Area shows whatever text its label
            // attribute is given.
            Set("MDL#Environment|CFG#DTMStatusBar|PRM#WarningMessage_Area|ATB#label.Text", "Motor hot");
            Assert.Equal("Motor hot", All(View).OfType<GUILibrary.Panels.StatusBarPanel>().Single().GetArea("WarningMessage_Area").Text);
        }

        [Fact]
        public void TheDeviceAndFaultStatusShowWhileConnected()
        {
            Control status = All(View).OfType<HMIDeviceLibrary.DeviceStatus.DeviceStatusPanel>().Single();
            Assert.False(status.Visible);
            // Offline, the status panel is hidden and the synchronization label reads "Not
            // connected".
            Assert.Equal("Not connected", All(View).Single(c => c.Name == "synchronizationLabel").Text);
            Assert.True(start.GoOnline());
            Pump();
            Assert.True(status.Visible);
            Control fault = All(View).Single(c => c.Name == "faultLabel");
            Assert.Equal("No Error", fault.Text);
            // A drive in fault (HMIS FLT, fault code 3 in its status object) shows its fault code.
            drive.SetRegister(3240, 23);
            // The register and the status object are written after going online, so the monitored
            // fault shows up through polling; the wait ends once the label reads "CFF".
            drive.SetObject(257, new byte[] { 0, 0, 0, 0x20, 0, 0, 3, 0 });
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => fault.Text == "CFF");
            Assert.Equal("CFF", fault.Text);
            // An active alarm group (the drive's AGS word) shows the warning.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#AGS|ATB#Value").ChangeFromString(this, "1");
            // Only one pump follows here, so the alarm label is expected to update within that
            // window.
            Pump();
            Assert.Equal("WarningYes", All(View).Single(c => c.Name == "alarmLabel").Text);
            // Disconnecting hides the status panel again.
            Assert.True(start.Disconnect());
            Pump();
            Assert.False(status.Visible);
        }

        [Fact]
        public void TheDangerScreenAcceptsTheFirstConnectOnlyWithAltF()
        {
            bool confirm = false;
            // The popup is answered from a 50 ms WinForms timer, which ticks on this thread while
            // the service calls below wait for the popup.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Every open form is searched for a WarningMessage; ticks with no popup shown do
                // nothing.
                var warning = Application.OpenForms.Cast<Form>().SelectMany(All).OfType<GUIDeviceLibrary.SafetyPopup.WarningMessage>().FirstOrDefault();
                if (warning == null)
                {
                    return;
                }
                if (confirm)
                {
                    // 0x0104 is the Windows WM_SYSKEYDOWN message, the one Alt key combinations
                    // arrive as. It is passed through PreProcessMessage, the way a real Alt+F
                    // press reaches the popup.
                    var key = Message.Create(warning.Handle, 0x0104, (IntPtr)(int)(Keys.F | Keys.Alt), IntPtr.Zero);
                    warning.PreProcessMessage(ref key);
                }
                else
                {
                    // When not confirming, the popup's only button is clicked, which must lead to
                    // a rejected connect.
                    All(warning).OfType<Button>().Single().PerformClick();
                }
            };
            timer.Start();
            // Element 1 of the service answer holds its ServiceResult.
            Func<object> connect = () => start.SystemDevice.ExecuteSynchronousDeviceService("CheckIsServiceAuthorized", "Connect")[1];
            Assert.Equal(ArchitectureLayer.Services.ServiceResult.ServiceRejected, connect());
            confirm = true;
            Assert.Equal(ArchitectureLayer.Services.ServiceResult.ServiceAccepted, connect());
            confirm = false;
            // The third connect is accepted while confirm is false, showing that the first Alt+F
            // acceptance lasts for later connects.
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
            // The manager is set before the panel opens, so the screen builds its tree from it.
            start.GuiManager.SetFunctionalProperty("PrintManagerScreen", "PrintableDataSetContextManager", manager);
            Control screen = start.GuiManager.OpenPanel("PrintManagerScreen");
            TreeView tree = All(screen).OfType<TreeView>().Single();
            // Disabled elements and sets are left out. Io and Off are disabled, so the one root
            // "Settings" with the single child "Motor" joins to "Settings/Motor".
            Assert.Equal("Settings/Motor", string.Join("|", tree.Nodes.Cast<TreeNode>().Select(n => n.Text + "/" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text)))));

            motor.IsSelected = false;
            // Deselecting the model element unchecks its tree node right away.
            Assert.False(tree.Nodes[0].Nodes[0].Checked);
            All(screen).OfType<GUILibraryInterfaces.DialogBox.CommandBar>().Single().buttonCancel.PerformClick();
            // Cancel puts back the selection the screen opened with, in the model and in the tree.
            Assert.True(motor.IsSelected);
            Assert.True(tree.Nodes[0].Nodes[0].Checked);
            // The panel is closed so the print screen does not stay open after the test.
            start.GuiManager.ClosePanel("PrintManagerScreen");
        }

        [Fact]
        public void TheCommissioningWizardKeepsEachPageInItsDataModel()
        {
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "CommissioningTab");
            Pump();
            var wizard = Assert.IsType<HMIDeviceLibrary.Commissioning.CRContainerPanel>(View.Tabs.SelectedTab.Controls[0]);
            var motor = Assert.IsType<HMIDeviceLibrary.Commissioning.CRWizardPage>(wizard.GetActiveWizardPanel());
            Assert.Equal("Motor/General/Commissioning", motor.PanelHeaderName + "/" + motor.MainHeaderName + "/" + motor.Context);
            Control entry = All(motor).Single(c => c.Name == "entry");
            // The typed text is what the wizard stores for this page when Next is pressed.
            entry.Text = "4 kW";
            ((Button)All(wizard).Single(c => c.Name == "curvedBtnNext")).PerformClick();

            Assert.Equal("Ramps", wizard.GetActiveWizardPanel().PanelHeaderName);
            // Ramps is the last page, so the Next button is renamed Finish.
            Assert.Equal("Finish", wizard.NextButtonName);
            // The data model maps page names to their entered text; "MotorPage" holds the "4 kW"
            // typed above.
            var model = Assert.IsAssignableFrom<IDictionary<string, string>>(wizard.DataModel);
            Assert.Equal("4 kW", model["MotorPage"]);
            Assert.True(motor.IsConfigured);

            // The business side's reset empties every reached page and goes back to the first one.
            ((GUIDeviceLibrary.Commissioning.CRContainerPanelBusinessPresenter)start.GuiManager.GetPanelData("CommissiongReportPanel").Presenter).ResetCrDetails = true;
            // Setting ResetCrDetails on the business presenter triggers the reset; the pump lets
            // it reach the wizard on screen.
            Pump();
            Assert.Same(motor, wizard.GetActiveWizardPanel());
            Assert.Equal("", entry.Text);
            Assert.False(model.ContainsKey("MotorPage"));
            // The HMI presenter answers "GetAssemblyPath" with a path that ends in the requested
            // file name.
            Assert.EndsWith("Pages.dll", (string)((HMIDeviceLibrary.Commissioning.CRContainerPanelHMIPresenter)wizard.CurrentHMIPresenter).SendPerformActionRequest("GetAssemblyPath", "Pages.dll"));

            // To the last page and back: Next leads forward again.
            ((Button)All(wizard).Single(c => c.Name == "curvedBtnNext")).PerformClick();
            ((Button)All(wizard).Single(c => c.Name == "curvedBtnBack")).PerformClick();
            // Going forward and back returns to the same page object, not a new one, and Next
            // stays usable.
            Assert.Same(motor, wizard.GetActiveWizardPanel());
            Assert.True(All(wizard).Single(c => c.Name == "curvedBtnNext").Enabled);
        }

        [Fact]
        public void TheCommissioningWizardButtonsReadTheirRolesWhenTheTabOpens()
        {
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "CommissioningTab");
            Pump();
            var wizard = Assert.IsType<HMIDeviceLibrary.Commissioning.CRContainerPanel>(View.Tabs.SelectedTab.Controls[0]);
            var buttons = new[] { "curvedBtnReset", "curvedExtraBtn", "curvedBtnBack", "curvedBtnNext" };
            // The button texts are read when the tab opens. The extra button has no role and so
            // shows an empty text.
            Assert.Equal(new[] { "Reset", "", "Back", "Next" }, buttons.Select(name => All(wizard).Single(c => c.Name == name).Text));
        }

        [Fact]
        public void TheStatusBarListsTheModifiedParametersInItsDialog()
        {
            var acc = start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value");
            // Marks ACC as modified with the displayed value "55" through the parameters manager's
            // service, without writing it.
            start.SystemDevice.ExecuteSynchronousDeviceService("ParametersManagerServices", ParametersManager.Services.PMServicesType.SetDisplayedValueToModified, acc, "55");
            object[] shown = null;
            // The hook keeps the data only when the asked dialog is ModifiedParameterDialog; any
            // other dialog asked later resets it to null. The finally block removes the hook
            // again.
            DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { shown = id == "ModifiedParameterDialog" ? data : null; return new object[] { 1 }; };
            try
            {
                // A GetModifiedParameters info request to the status bar is what opens the dialog.
                start.GuiManager.TreatRequests("DeviceView.StatusBar", new KernelInterfaces.Techno.UiRequestMessage[] { new UIMessagesLibrary.UISpecificMessages.GetInfoRqst("DeviceView.StatusBar") { InfoId = "GetModifiedParameters" } });
            }
            finally
            {
                DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = null;
            }
            // The dialog's first data element is the list of modified parameters; it must hold
            // exactly one entry, ACC.
            Assert.Equal("ACC", Assert.Single((List<ParametersManager.Architecture.ModifiedParametersInfo>)shown[0]).Code);
        }

        /// <summary>The Complete settings grid of the parameters list tab (rows: BFR, HSP, ACC) and the action area's Apply/Cancel.</summary>
        private (DataGridView cells, Button apply, Button cancel) OpenParametersGrid()
        {
            // The wait ends once a grid on the tab has its three rows, so the rows are loaded
            // before the test edits them.
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "ParametersListTabPage");
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => All(View.Tabs.SelectedTab).OfType<DataGridView>().Any(g => g.RowCount == 3));
            var control = All(View).OfType<GlobalActionControl>().Single();
            // Apply and Cancel are looked up inside the single GlobalActionControl, not in the
            // grid's tab.
            return (All(View.Tabs.SelectedTab).OfType<DataGridView>().Single(), (Button)All(control).Single(c => c.Name == "btnApply"), (Button)All(control).Single(c => c.Name == "btnCancel"));
        }

        private static void Type(DataGridView cells, int row, string text)
        {
            // Column 1 holds the editable value of a row.
            cells.CurrentCell = cells.Rows[row].Cells[1];
            // BeginEdit(true) opens the editor with its text selected and fails the test if the
            // cell cannot be edited.
            Assert.True(cells.BeginEdit(true));
            cells.EditingControl.Text = text;
            // The cell is marked dirty so the grid treats the typed text as a pending change.
            cells.NotifyCurrentCellDirty(true);
            // Moving the current cell to row 0 ends the edit and commits the typed text. The
            // callers edit rows 1 and 2, so the move always leaves the edited cell.
            cells.CurrentCell = cells.Rows[0].Cells[1];
            Pump();
        }

        [Fact]
        public void AGridEditOffline_EnablesApply_CancelGivesTheValueBack_ApplyKeepsIt()
        {
            var (cells, apply, cancel) = OpenParametersGrid();
            var hsp = start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#HSP|ATB#Value");
            Assert.False(apply.Enabled);

            // Row 1 is HSP, whose persisted value is 50; typing 70 offline enables Apply.
            Type(cells, 1, "70");
            Assert.True(apply.Enabled);
            cancel.PerformClick();
            Pump();
            // Cancel puts back the persisted 50 and disables Apply.
            Assert.Equal("50", cells.Rows[1].Cells[1].FormattedValue);
            Assert.False(apply.Enabled);

            Type(cells, 1, "70");
            apply.PerformClick();
            Pump();
            Assert.Equal("70", cells.Rows[1].Cells[1].FormattedValue);
            // Offline, Apply stores the edit in the persisted value only.
            Assert.Equal("70", hsp.PersistedValueAsString());
            Assert.False(apply.Enabled);
            // With nothing edited, Apply reports a failure (EvlaFen: the editing state is already down).
            var presenter = (global::DeviceView.ActionArea.UI.ActionControls.GlobalActionsPresenter)All(View).OfType<GlobalActionControl>().Single().CurrentHMIPresenter;
            // ExecuteAction returns an array whose element 1 is the action's PerformActionRspExt.
            Assert.False(((UIMessagesLibrary.UISpecificMessages.PerformActionRspExt)presenter.ExecuteAction(CalveRen.MessageIds.Actions.GlobalActions.Apply)[1]).Success);
        }

        [Fact]
        public void AGridEditOnline_ApplyWritesItToTheDrive_AndNamesAParameterTheDriveRefuses()
        {
            var (cells, apply, cancel) = OpenParametersGrid();
            // Connecting runs on a pool thread while the test thread keeps pumping window messages
            // until it completes.
            var connected = System.Threading.Tasks.Task.Run(() => start.GoOnline());
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => connected.IsCompleted);
            Assert.True(connected.Result);

            Type(cells, 1, "70");
            apply.PerformClick();
            Pump();
            // Online, Apply writes HSP's 70 into the drive's register 3104 and clears the editing
            // state.
            Assert.Equal(70, drive.GetRegister(3104));
            Assert.False(apply.Enabled);

            // ACC's address (9001) is not one the drive holds: it answers "unknown address"; ACC stays edited, Apply enabled.
            var acc = start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#ACC|ATB#Value");
            // Row 2 is ACC; the refused write leaves its persisted value at "0".
            Type(cells, 2, "12");
            apply.PerformClick();
            Pump();
            // The kernel's services manager keeps the notified errors; the last one names the
            // parameter that failed.
            Assert.Equal("Writing to the device failed: ACC", ((ArchitectureLayer.Services.ServicesManager)start.Kernel.ServicesManager).NotifiedErrors.Last().Message);
            Assert.Equal("0", acc.PersistedValueAsString());
            Assert.True(apply.Enabled);
            cancel.PerformClick();
            Pump();
            // Cancel after the failed write brings the grid back to the persisted "0".
            Assert.Equal("0", cells.Rows[2].Cells[1].FormattedValue);
        }

        [Fact]
        public void AnEncoderPageEditOffline_EnablesApply_AndCancelGivesTheValueBack()
        {
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "FunctionsTabPage");
            Pump();
            var screen = Assert.IsAssignableFrom<CommonFmkHmiLib.TreeViewScreenPanel.TreeViewScreenPanel>(View.Tabs.SelectedTab.Controls[0]);
            // SelectNodeByPath returns false when the node is missing, so the assert also checks
            // that the path exists.
            Assert.True(screen.SelectNodeByPath("DigitalEncoder"));
            Pump();
            Control resolution = All(screen).Single(c => c.Name == "fresSketchviewUserControl").Controls["textBox"];
            var control = All(View).OfType<GlobalActionControl>().Single();
            Button apply = (Button)All(control).Single(c => c.Name == "btnApply");

            // The resolution box starts at 1024; the test types 2048.
            resolution.Text = "2048";
            // OnKeyDown is protected, so Enter is delivered through reflection. Enter is what
            // commits the typed text as an edit and enables Apply.
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(resolution, new object[] { new KeyEventArgs(Keys.Enter) });
            Pump();
            Assert.True(apply.Enabled);
            ((Button)All(control).Single(c => c.Name == "btnCancel")).PerformClick();
            Pump();
            Assert.Equal("1024", resolution.Text);
            Assert.False(apply.Enabled);
        }

        [Fact]
        public void TheMonitoringTabShowsTheValuesOfItsNode()
        {
            start.Kernel.ServicesManager.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", "DEV#Drive", "MonitoringTabPage");
            Pump();
            var screen = Assert.IsType<global::DeviceView.TabsPanel.MonitoringPanel.MonitoringPanel>(View.Tabs.SelectedTab.Controls[0]);
            // The monitoring tree lists exactly these six nodes in this order.
            Assert.Equal(new[] { "Motor", "Gauges", "Linear gauge", "LED", "Monitoring grid", "Level control" }, screen.TreeViews[0].AllNodes().Select(n => n.Text).ToArray());
            var values = Assert.IsType<HMIDeviceLibrary.Monitoring.MonitoringDynamicPanel>(screen.CurrentSelectedPanel);
            var speed = Assert.IsType<HMIDeviceLibrary.Monitoring.MonitoringDynamicPanelChild>(values.CurrentCachedChild);
            // The cached child of the selected panel monitors SPD.
            Assert.Equal("MDL#DeviceParameters|CFG#RAM|PRM#SPD", speed.CurrentParameterId);

            // The cached child is placed into the panel before the value changes, so its labels
            // are live when SPD is written.
            values.Controls.Add(speed);
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#SPD|ATB#Value").ChangeFromString(this, "42");
            Pump();
            // The value shows in the last label of the child's first table layout.
            Assert.Equal("42", speed.Controls.OfType<TableLayoutPanel>().First().Controls.OfType<Label>().Last().Text);

            // Node paths are dot-separated. "Gauges" itself shows the angular gauge, and its
            // children show the linear gauge and the LED.
            foreach (var node in new Dictionary<string, Type> { { "Gauges.Linear", typeof(GeneratedPanels.LinearGauge) }, { "Gauges", typeof(GeneratedPanels.AngularGauge) }, { "Gauges.Led", typeof(GeneratedPanels.Led) } })
            {
                screen.SelectNodeByPath(node.Key);
                Pump();
                Assert.IsType(node.Value, screen.CurrentSelectedPanel);
            }
        }
    }
}
