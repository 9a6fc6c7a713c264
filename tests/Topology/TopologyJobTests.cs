/*
 * Exercises the topology, information, services, functions and parameters screens of the start
 * against the simulated drive, through the panels they open. A test opens a panel into the
 * fixture's form, takes its HMI presenter from GuiManager or finds its controls by name, then
 * sends requests or clicks, and reads the outcome back from attributes of the system device, the
 * drive or the environment parameters managers. Dialogs are answered through
 * FunctionsManagerBrick's static answer delegates, which every test in the "Start" collection
 * shares; some tests reset them in finally blocks, and the fixture's Dispose resets them after
 * each test. Modal dialogs and asynchronous updates are waited for with DiagnosticJobTests.Pump,
 * which keeps the UI thread serving messages until a condition holds.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FortisDtmKernelPresenters;
using CommonServicesPresenter.DriveIdentificationChange;
using CommonFmkHmiLib.Controls.ExtPSGridGrouping;
using CommonFmkHmiLib.HierarchicalGridPanel;
using CommonFmkHmiLib.TreeViewScreenPanel;
using GUILibraryInterfaces.DialogBox;
using MiviRia.TopologyPanel;
using ParametersManager.Valorizations.Attributes;
using Tests.Start;
using Xunit;

namespace Tests.Topology
{
    /// <summary>The topology, information, services and functions screens through the start and data/GUIModule/Panels.Topology.xml.</summary>
    [Collection("Start")]
    public class TopologyJobTests : StartFixture
    {
        /// <summary>
        /// Both {0} take the configuration name, and the attribute name is appended after
        /// "ATB#Drive_". For example, Topology("Current", "Reference") reads
        /// MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Reference.
        /// </summary>
        private const string Identification = "MDL#Topology|CFG#System_{0}|CFG#Drive_{0}|PRM#Drive_Identification|ATB#Drive_";

        private string Topology(string configuration, string attribute)
        {
            // The topology lives in the system device's parameters manager, not in the drive's, so
            // this reads the value the topology presenters write.
            return start.SystemDevice.ParametersManager.GetAttribute(string.Format(Identification, configuration) + attribute).AsString();
        }

        [Fact]
        public void EditTopology_WritesTheSelectionAndOkAppliesIt()
        {
            // Open adds the panel to the shown form and pumps messages, so the panel's child
            // controls exist before Controls.Find searches for them.
            FortisTopology panel = Assert.IsType<FortisTopology>(Open("EditTopologyDialog"));
            // The presenter bound to the open panel is used directly, so requests reach it without
            // clicking through the dialog.
            FortisTopologyHMIPresenter presenter = (FortisTopologyHMIPresenter)start.GuiManager.GetPanelData("EditTopologyDialog").HmiPresenter;
            Assert.Equal(false, presenter.SendGetInfoRequest("CreationModeActivated"));
            // Offline too the slots offer the option boards, on the last selection.
            ComboBox slotA = (ComboBox)panel.Controls.Find("comboBoxOptionBoard1", true).Single();
            Assert.Contains("Powerlink", slotA.Items.Cast<string>());
            // Slot A shows "None" as the current selection, because the current topology carries
            // no option board there.
            Assert.Equal("None", slotA.SelectedItem);

            SelectedReferenceData selection = new SelectedReferenceData { Family = "Standard", Reference = "DRIVE-B22", Version = "V3.1", Voltage = "380-480V" };
            // updateValueToModel reports true and writes only the Temp configuration; Current
            // keeps DRIVE-A until the dialog is confirmed, as the next two assertions check.
            Assert.Equal(true, presenter.SendSetInfoRequest("updateValueToModel", selection));
            Assert.Equal("DRIVE-B22", Topology("Temp", "Reference"));
            Assert.Equal("DRIVE-A", Topology("Current", "Reference"));

            // Answering the dialog with OK applies the Temp selection to Current, which then reads
            // DRIVE-B22 and has OCCT set to "0".
            presenter.SetInfo("DialogResult", new object[] { DialogBoxResult.OK });
            Assert.Equal("DRIVE-B22", Topology("Current", "Reference"));
            Assert.Equal("0", Topology("Current", "OCCT"));
            // The start still holds a drive after the topology is applied.
            Assert.NotNull(start.Drive);
        }

        [Fact]
        public void EditTopology_OkAndTheOptionBoardsFollowTheCommunicationProtocol()
        {
            Open("EditTopologyDialog");
            FortisTopologyHMIPresenter presenter = (FortisTopologyHMIPresenter)start.GuiManager.GetPanelData("EditTopologyDialog").HmiPresenter;
            // The protocol and the OK button state are environment attributes, read from the
            // extra-data manager rather than the system device's.
            var environment = start.SystemDevice.ExtraDataParametersManager;
            IAttribute protocol = environment.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#CurrentCommProtocol");
            IAttribute ok = environment.GetAttribute("MDL#Environment|CFG#ApplicativeStates|PRM#Topology_OK_Button_State|ATB#value");
            // Before any protocol is set, the OK button state is off.
            Assert.False(ok.AsBoolean());

            // EtherNet/IP (FortisDtmKernelPresenters' protocol id, compared without case) offers the option boards and enables OK; no protocol does neither.
            protocol.ChangeFromString(this, "6CD80F51-019D-4E60-AEAC-B10144943B4B", true);
            // The presenter reacts within ChangeFromString itself, since the assertion follows
            // with no message pumping in between.
            Assert.True(ok.AsBoolean());
            Assert.Equal(true, presenter.SendGetInfoRequest("OPTION_BOARD_SELECTION"));
            // An empty protocol id stands for no protocol, which switches off both OK and the
            // option-board selection again.
            protocol.ChangeFromString(this, "", true);
            Assert.False(ok.AsBoolean());
            Assert.Equal(false, presenter.SendGetInfoRequest("OPTION_BOARD_SELECTION"));
        }

        [Fact]
        public void EditTopology_OpenedOnlineOffersTheOptionBoardsAndOkAppliesTheChosenOnes()
        {
            // Going online first makes RunFunction open the dialog against the connected drive.
            Assert.True(start.GoOnline());
            // The form is shown so the UI thread has a window whose message loop the timer and the
            // modal dialog can use.
            form.Show();
            // These are filled in by the Tick handler on the UI thread and checked only after the
            // menu thread has ended, so a failure inside the handler cannot escape the dialog's
            // modal loop.
            string[] offered = null, offeredAfterSlotB = null;
            Exception failure = null;
            // The dialog is modal: a timer on the UI thread acts on it while it is open, as the user does.
            Timer user = new Timer { Interval = 100 };
            user.Tick += (sender, e) =>
            {
                // The modal dialog is a form of its own, so every open form's control tree is
                // searched for the FortisTopology panel.
                FortisTopology dialog = Application.OpenForms.Cast<Form>().SelectMany(All).OfType<FortisTopology>().FirstOrDefault();
                if (dialog == null)
                {
                    // Until the dialog is open, each tick returns and the timer keeps ticking.
                    return;
                }
                // Stopping the timer before acting keeps later ticks from handling the same dialog
                // a second time.
                user.Stop();
                try
                {
                    ComboBox slotA = (ComboBox)dialog.Controls.Find("comboBoxOptionBoard1", true).Single();
                    // The offered boards are captured before any choice is made, to compare with
                    // the list after slot B is set.
                    offered = slotA.Items.Cast<string>().ToArray();
                    slotA.SelectedItem = "Output relay module";
                    ((ComboBox)dialog.Controls.Find("comboBoxOptionBoard2", true).Single()).SelectedItem = "HTL encoder module";
                    // Slot A is read again after slot B's choice so the removal of that board from
                    // slot A can be checked.
                    offeredAfterSlotB = slotA.Items.Cast<string>().ToArray();
                    ((Button)dialog.Controls.Find("psButtonOK", true).Single()).PerformClick();
                }
                catch (Exception exception)
                {
                    // The exception is kept and Cancel is clicked, so the modal dialog closes and
                    // the menu thread can end; Assert.Null below then reports it.
                    failure = exception;
                    ((Button)dialog.Controls.Find("psButtonCancel", true).Single()).PerformClick();
                }
            };
            // The timer starts before the dialog exists and polls until it appears.
            user.Start();
            // The Device menu runs the function on a worker thread (host/HostForm.cs); the dialog opens on the form's thread.
            System.Threading.Thread menu = new System.Threading.Thread(() => start.RunFunction("EditTopologyDialog", System.Threading.Timeout.Infinite));
            // RunFunction is called with an infinite timeout, so the thread ends only once the
            // dialog has closed.
            menu.Start();
            // Pumping on the test thread runs the timer ticks and the modal dialog until
            // RunFunction returns.
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => !menu.IsAlive);
            user.Dispose();

            Assert.Null(failure);
            // The full list, in its order, with "None" last, is what slot A offers online before
            // anything is chosen.
            Assert.Equal(new[] { "EtherNet/IP - ModbusTCP", "Digital and analogic I/O Module", "Output relay module", "Analog encoder module", "Resolver module", "HTL encoder module", "Powerlink", "None" }, offered);
            // Slot A no longer offers the board chosen in slot B.
            Assert.Equal(offered.Where(board => board != "HTL encoder module"), offeredAfterSlotB);
            // Clicking OK wrote the two chosen boards to slots 1 and 2, while slot 3 keeps "None".
            Assert.Equal("Output relay module", OptionBoard(1));
            Assert.Equal("HTL encoder module", OptionBoard(2));
            Assert.Equal("None", OptionBoard(3));
        }

        private string OptionBoard(int slot)
        {
            // The slot number fills all three {0}; for slot 2 this reads
            // MDL#Topology|CFG#OB2_Current|PRM#OB2_Identification|ATB#OB2_Name.
            return start.SystemDevice.ParametersManager.GetAttribute(string.Format("MDL#Topology|CFG#OB{0}_Current|PRM#OB{0}_Identification|ATB#OB{0}_Name", slot)).AsString();
        }

        [Fact]
        public void ModifyTopology_ListsTheReferencesOfTheCreatedTopologyAndNoInvalidOne()
        {
            Control panel = Open("EditTopologyDialog");
            TextBox search = (TextBox)panel.Controls.Find("txtBoxSearch", true).Single();
            ListBox references = (ListBox)panel.Controls.Find("lstBox", true).Single();
            // With the created topology, the list holds only its reference, DRIVE-A.
            Assert.Equal(new object[] { "DRIVE-A" }, references.Items.Cast<object>().ToArray());
            // Setting Text raises TextChanged, so the list is filtered before the next line runs.
            search.Text = "DRIVE-Z";
            Assert.Empty(references.Items);
            // A search that matches no reference empties the list and turns the search text red.
            Assert.Equal(System.Drawing.Color.Red, search.ForeColor);
            // An unmatched search leaves the edited Temp reference untouched.
            Assert.Equal("DRIVE-A", Topology("Temp", "Reference"));
        }

        [Fact]
        public void PartialFactorySettings_OnlyAConfirmedSafetyDialogUnloadsTheModules()
        {
            Open("EditTopologyDialog");
            FortisTopologyHMIPresenter presenter = (FortisTopologyHMIPresenter)start.GuiManager.GetPanelData("EditTopologyDialog").HmiPresenter;
            try
            {
                // The safety dialog answers 0 while every other dialog answers 1, so the request
                // returns false and no switch between standard and expert mode starts.
                DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => new object[] { id == "ModifyTopologySafetyDialogBox" ? 0 : 1 };
                Assert.Equal(false, presenter.SendSetInfoRequest("PARTIAL_FACTORY_SETTINGS_MSG", true));
                Assert.False(start.SystemDevice.ModeChangingBetweenStandardAndExpert);

                // With every dialog confirmed, the request returns true and the mode change
                // begins.
                DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => new object[] { 1 };
                Assert.Equal(true, presenter.SendSetInfoRequest("PARTIAL_FACTORY_SETTINGS_MSG", true));
                Assert.True(start.SystemDevice.ModeChangingBetweenStandardAndExpert);
            }
            finally
            {
                // The answer is cleared in finally so a failing assertion does not leave it in
                // place when the real dialog is opened below.
                DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = null;
            }

            // The dialog itself: OK answers 1.
            ModifyTopologySafetyDialogBox dialog = (ModifyTopologySafetyDialogBox)Open("ModifyTopologySafetyDialogBox");
            // The dialog is given OK and Cancel buttons, so a buttonOK can be found and clicked.
            dialog.SetUserData(false, DD.FM.MsgStyle.vbOKCancel);
            ((Button)dialog.Controls.Find("buttonOK", true).Single()).PerformClick();
            // Result holds the answer in its first element; OK gives 1, the value the answers
            // above stand in for.
            Assert.Equal(1, dialog.Result[0]);
        }

        [Theory]
        [InlineData(".txt")]
        [InlineData(".xls")]
        public void MyDevice_ExportsTheTopologyToATextOrSpreadsheetFile(string extension)
        {
            // A fresh name per run keeps the two theory cases and earlier runs from sharing a
            // file.
            string file = Path.Combine(Path.GetTempPath(), "topology-" + Guid.NewGuid().ToString("N") + extension);
            // A known reference is set in Current before the panel opens, so the export has a
            // topology to write.
            start.SystemDevice.ParametersManager.GetAttribute(string.Format(Identification, "Current") + "Reference").ChangeFrom(this, "DRIVE-B22", true);
            Open("DeviceView.MyDevicePanel");
            // The file dialog answer returns 1 together with the settings, whose SelectedFile now
            // points at the test's file.
            DD.FM.Architecture.FunctionsManagerBrick.FileDialogAnswer = settings => { settings.SelectedFile = file; return new object[] { 1, settings }; };
            try
            {
                // TreatRequests returns one response per request, so [0] is the reply to
                // ExportTopology.
                UIMessagesLibrary.UISpecificMessages.PerformActionRspExt response = (UIMessagesLibrary.UISpecificMessages.PerformActionRspExt)start.GuiManager.TreatRequests("DeviceView.MyDevicePanel",
                    new KernelInterfaces.Techno.UiRequestMessage[] { new UIMessagesLibrary.UISpecificMessages.PerformActionRqst("DeviceView.MyDevicePanel", "ExportTopology") })[0];
                Assert.True(response.Success);
                // Code page 28591 (ISO-8859-1) maps every byte to one character, so the same check
                // reads both the text and the spreadsheet output.
                Assert.Contains("CHARACTERISTICS", System.Text.Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file)));
            }
            finally
            {
                DD.FM.Architecture.FunctionsManagerBrick.FileDialogAnswer = null;
                // The exported file is removed even when an assertion fails.
                File.Delete(file);
            }
        }

        [Fact]
        public void MyDevice_AnErrorReplyToTheExportEnablesTheButtonAgainAndClearsTheWaitCursor()
        {
            Control panel = Open("DeviceView.MyDevicePanel");
            Control button = panel.Controls.Find("btnExportTopology", true).Single();
            // The disabled button and the wait cursor reproduce the state the panel is in while an
            // export runs.
            button.Enabled = false;
            panel.Cursor = Cursors.WaitCursor;
            GUILibraryInterfaces.UIPresenter.HMIPresenter presenter = ((GUILibraryInterfaces.BaseClassContainer.PanelContainer)panel).GetHMIPresenter(null);
            // NotifyAsyncRequestFinish is non-public and reached by reflection; it is handed a
            // plain UiResponseMessage rather than a PerformActionRspExt as the error reply.
            presenter.GetType().GetMethod("NotifyAsyncRequestFinish", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(presenter, new object[] { new KernelInterfaces.Techno.UiResponseMessage[] { new KernelInterfaces.Techno.UiResponseMessage("DeviceView.MyDevicePanel") } });
            // After that reply the button is enabled again and the cursor is back to the default.
            Assert.True(button.Enabled);
            Assert.Equal(Cursors.Default, panel.Cursor);
        }

        [Fact]
        public void ServicesTab_ShowsTheSelectedServiceScreenAndFollowsTheSynchronizedState()
        {
            TreeViewScreenPanel screen = (TreeViewScreenPanel)Open("ServicesTabPage");
            // AllNodes flattens the tree, so both entries appear in order regardless of how they
            // nest.
            Assert.Equal(new[] { "Drive identification", "Drive identification change" }, screen.TreeViews[0].AllNodes().Select(n => n.Text).ToArray());
            // The first service is selected on opening, so the identification panel is showing
            // without any click.
            Control identification = Assert.IsType<MiviRia.InformationTopologyPanel.FortisInformationTopologyPanel>(screen.CurrentSelectedPanel);
            Assert.Equal(false, ((GUILibraryInterfaces.FunctionalPanel.FunctionalPanel)identification).GetPropertyValue("SYNCHRONIZED_STATE"));

            // What the connection does when the drive is synchronized; an APM drive also shows its registration status.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Family").ChangeFrom(this, "APMStandard", true);
            start.SynchronizedAttribute.ChangeFromString(this, "YES", true);
            // The property changes asynchronously, so the UI thread is pumped until it does;
            // Equals is used because GetPropertyValue returns object.
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => Equals(((GUILibraryInterfaces.FunctionalPanel.FunctionalPanel)identification).GetPropertyValue("SYNCHRONIZED_STATE"), true));
            Assert.Equal(true, ((GUILibraryInterfaces.FunctionalPanel.FunctionalPanel)identification).GetPropertyValue("SYNCHRONIZED_STATE"));
            // The status label is added later than the state change, so its appearance is waited
            // for separately.
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => identification.Controls.Find("labelStatus", true).Length > 0);
            Assert.Equal("NotConfigured", identification.Controls.Find("labelStatus", true).Single().Text);
            // The start is put back to unsynchronized at the end of the test.
            start.SynchronizedAttribute.ChangeFromString(this, "NO", true);
        }

        [Fact]
        public void IdentificationChange_WritesTheChosenReferenceToTheEditedTopology()
        {
            TreeViewScreenPanel screen = (TreeViewScreenPanel)Open("ServicesTabPage");
            // SelectNodeByPath returns true only when a node with that path exists and was
            // selected.
            Assert.True(screen.SelectNodeByPath("IdentificationChangeNodeTest"));
            // The selected panel is replaced asynchronously, so the UI thread is pumped until the
            // identification change panel is current.
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => screen.CurrentSelectedPanel is CommonServicesPanel.DriveIdentificationChange.CommonTopologyPanel);
            var presenter = (CommonServicesPanel.DriveIdentificationChange.CommonTopologyHMIPresenter)Assert.IsType<CommonServicesPanel.DriveIdentificationChange.CommonTopologyPanel>(screen.CurrentSelectedPanel).GetHMIPresenter(null);
            // The drive is offline here, so the change cannot go to the drive itself.
            Assert.Equal(false, presenter.SendGetInfoRequest("ONLINE_STATUS"));

            SelectedReferenceData selection = new SelectedReferenceData { Family = "Standard", Reference = "DRIVE-B22", Version = "V3.1", Voltage = "380-480V" };
            // Offline, updateValueToDrive still reports true and writes the reference to the Temp
            // topology, as the next line checks.
            Assert.Equal(true, presenter.SendSetInfoRequest("updateValueToDrive", selection));
            Assert.Equal("DRIVE-B22", Topology("Temp", "Reference"));
            // The presenter also keeps the selection, so reopening it would start from DRIVE-B22.
            Assert.Equal("DRIVE-B22", ((SelectedReferenceData)presenter.SendGetInfoRequest("GET_PREVIOUS_SELECTION")).Reference);
        }

        [Fact]
        public void IdentificationChange_FilteringByVoltageOrCurrentKeepsOnlyTheReferencesOfTheChosenIp()
        {
            var family = new CommonServicesPanel.DriveIdentificationChange.FamilyFirmWareReferenceInfo { Family = "Standard", FirmWareVersion = "V3.1" };
            foreach (string ip in new[] { "IP21", "IP55" })
            {
                // The two references differ only in IP and reference name, so any difference in
                // the filters' results comes from the IP.
                family.ReferenceInfoCollection.Add(new CommonServicesPanel.DriveIdentificationChange.ReferenceInfo { Reference = "DRIVE-" + ip, IP = ip, Family = "Standard", Current = "4.1", Power = "1.5", HP = "2", ThreePhase = "400V" });
            }
            var filter = new CommonServicesPanel.DriveIdentificationChange.ReferenceFilterUtility { FamilyFirmWareReferenceInfoMapping = new CommonServicesPanel.DriveIdentificationChange.FamilyFirmwareReferenceInfoCollection() };
            filter.FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj.Add(family);
            var references = new System.Collections.Generic.List<CommonServicesPanel.DriveIdentificationChange.ReferenceInfo>();
            // Every list starts null and is filled by PopulateReferenceDependancies through its
            // ref parameter.
            System.Collections.Generic.List<string> power = null, single = null, three = null, hp = null, firmware = null, current = null, ips = null, standards = null, bricks = null;
            // The dependency lists are filled from the mapping before the filters are queried.
            filter.PopulateReferenceDependancies("Standard", ref references, ref power, ref single, ref three, ref hp, ref firmware, ref current, ref ips, ref standards, ref bricks);

            // No power unit (and no voltage for the current) chosen: the IP choice still filters.
            Assert.Equal(new[] { "DRIVE-IP21" }, filter.SetReferencesBasedOnVoltage("Standard", "400V", "ThreePhase", "", "", "", "IP21").Select(r => r.Reference));
            Assert.Equal(new[] { "DRIVE-IP21" }, filter.SetReferencesBasedOnCurrent("Standard", "", "", "", "", "4.1", "IP21").Select(r => r.Reference));
        }

        [Fact]
        public void ReferenceFilter_CalledAgainWithItsReferenceList_GivesTheReferencesOnce()
        {
            var family = new FamilyFirmWareReferenceInfo { Family = "Standard", FirmWareVersion = "V3.1" };
            family.ReferenceInfoCollection.Add(new ReferenceInfo { Reference = "DRIVE-A", IP = "IP21", Current = "4.1", Power = "1.5", HP = "2", ThreePhase = "400V" });
            var filter = new ReferenceFilterUtility { FamilyFirmWareReferenceInfoMapping = new FamilyFirmwareReferenceInfoCollection() };
            filter.FamilyFirmWareReferenceInfoMapping.FamilyFirmWareReferenceInfoCollObj.Add(family);
            System.Collections.Generic.List<ReferenceInfo> references = null;
            System.Collections.Generic.List<string> power = null, single = null, three = null, hp = null, firmware = null, current = null, ips = null;
            // The first call creates the reference list, which was null, and fills it from the
            // mapping.
            filter.PopulateReferenceDependancies("Standard", ref references, ref power, ref single, ref three, ref hp, ref firmware, ref current, ref ips);

            // The second call gets the now filled list back through ref.
            filter.PopulateReferenceDependancies("Standard", ref references, ref power, ref single, ref three, ref hp, ref firmware, ref current, ref ips);

            // Still one entry: the second call does not append the family's references again to
            // the list it is handed.
            Assert.Equal(new[] { "DRIVE-A" }, references.Select(r => r.Reference));
        }

        [Fact]
        public void ReferenceFilter_LoadsAReferenceFileOfModelTypesAndRefusesOneHoldingAnotherType()
        {
            string file = Path.GetTempFileName();
            try
            {
                var mapping = new FamilyFirmwareReferenceInfoCollection();
                mapping.FamilyFirmWareReferenceInfoCollObj.Add(new FamilyFirmWareReferenceInfo());
                var reference = new ReferenceInfo { Reference = "DRIVE-A", CountryStandard = "IEC" };
                mapping.FamilyFirmWareReferenceInfoCollObj[0].ReferenceInfoCollection.Add(reference);
                // The file is written with the shared binary serializer, the same format
                // LoadReferenceDependancies reads.
                new CommonDtmShared.BinarySerializerUtility().Serialize(mapping, file);
                // A mapping made only of the model types loads, and the load reports true.
                Assert.True(new ReferenceFilterUtility().LoadReferenceDependancies(file));

                // CountryStandard accepts any object, so a System.Version can be placed inside the
                // otherwise valid mapping.
                reference.CountryStandard = new Version(1, 2);
                new CommonDtmShared.BinarySerializerUtility().Serialize(mapping, file);
                // The same file holding that foreign type makes the load report false rather than
                // throw.
                Assert.False(new ReferenceFilterUtility().LoadReferenceDependancies(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ParameterSelection_ListsTheSupportedAndTheCurrentParameters()
        {
            PSDialogBoxGeneric dialog = (PSDialogBoxGeneric)Open("ParameterSelectionDialogBox");
            dialog.SetUserData(new ParameterSelectionDialogSettings("MonitoringDS.Motor", "Hmi_Menus", 5, true, true, true));
            // The lists are filled through the message queue, so it is drained before they are
            // read.
            Application.DoEvents();
            // ToDictionary keys the lists by control name, so the two list views must have
            // distinct names.
            System.Collections.Generic.Dictionary<string, ListView> lists = All(dialog).OfType<ListView>().ToDictionary(l => l.Name);
            // The selected list holds the group's current parameters in this order.
            Assert.Equal(new[] { "MenuMon", "MenuSet" }, lists["lvSelectedParamters"].Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            // The supported parameters are found by searching the text of every subitem in every
            // row, so the check does not depend on which column holds the code.
            Assert.Subset(new System.Collections.Generic.HashSet<string>(lists["lvAllParamters"].Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))), new System.Collections.Generic.HashSet<string> { "SPD", "IL1R" });
        }

        [Fact]
        public void ScopeModifySelection_ListsTheSupportedAndOnlyTheReplacedCurrentParameter()
        {
            PSDialogBoxGeneric dialog = (PSDialogBoxGeneric)Open("ScopeParamSelectionModifyDialog");
            // The presenter check ties this dialog to the modify variant of parameter selection.
            Assert.IsType<CommonFmkBusinessLib.ParameterSelection.ParamSelectionModifyBusinessPresenter>(start.GuiManager.GetPanelData("ScopeParamSelectionModifyDialog").Presenter);
            // The third argument names the current parameter being replaced.
            dialog.SetUserData(new ParameterSelectionDialogSettings("MonitoringDS.Motor", "Hmi_Menus", "MenuSet"));
            // The second column of each row holds the parameter code.
            string[] codes = All(dialog).OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
            Assert.Contains("SPD", codes);
            Assert.Contains("MenuSet", codes);
            // Of the group's current parameters, only the one being replaced is offered again.
            Assert.DoesNotContain("MenuMon", codes);
        }

        [Fact]
        public void FunctionsTab_ShowsTheFunctionsTree()
        {
            TreeViewScreenPanel screen = (TreeViewScreenPanel)Open("DeviceView.TabsPanel.DeviceFunctionsPanel");
            // The tree lists the functions in this order.
            Assert.Equal(new[] { "Menus", "Digital encoder", "Pump settings", "Pump applications", "Level control", "Booster control" }, screen.TreeViews[0].AllNodes().Select(n => n.Text).ToArray());
            // The first function, Menus, is selected on opening and shows a grid.
            Assert.IsType<GridPanel>(screen.CurrentSelectedPanel);
        }

        [Fact]
        public void FunctionsTab_MenusShowsTheMenusOfItsGroupAsTheModelHoldsThem()
        {
            // MenuMon is hidden in the drive's model before the tab opens, to check that the grid
            // lists it anyway.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#Hmi_Menus|PRM#MenuMon|ATB#Hidden").ChangeFrom(this, true, true);
            TreeViewScreenPanel screen = (TreeViewScreenPanel)Open("DeviceView.TabsPanel.DeviceFunctionsPanel");
            ExtPSGridGrouping grid = All(Assert.IsType<GridPanel>(screen.CurrentSelectedPanel)).OfType<ExtPSGridGrouping>().Single();
            // The data source is read again on each call, so the second check sees the table after
            // going online; each row reads group, name, hidden.
            Func<string[]> rows = () => ((System.Data.DataTable)grid.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => r["ExtPSGridGrouping_Name"] + " " + r["Name"] + " " + r["Hidden"]).ToArray();
            string[] menus = { "MenuSet Settings False", "MenuMon Monitoring True" };
            // The hidden menu stays in the grid, with Hidden shown as True.
            Assert.Equal(menus, rows());
            Assert.True(start.GoOnline());
            // Going online does not change the rows.
            Assert.Equal(menus, rows());
        }

        [Fact]
        public void PanelBuilderTab_OfAnApmDriveShowsItsIdentificationChange()
        {
            // The APM family is set on the New configuration before the service asks for the APM
            // tabs.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_New|CFG#Drive_New|PRM#Drive_Identification|ATB#Drive_Family").ChangeFrom(this, "APMStandard", true);
            // Every complex dialog answers 1 with a pair of flags, which confirms both the
            // password and the user identification dialogs.
            DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => new object[] { 1, new object[] { true, false } };
            // The P key asks for the APM tabs; the password and the user identification dialogs answer OK.
            start.Drive.ExecuteSynchronousDeviceService("DisplayCustomTabService", new KeyEventArgs(Keys.P));
            // The tab is looked up by the drive's device path and its tab name, and it is visible
            // only after the service above.
            DeviceView.TabsPanel.DeviceTabs.TabEntry tab = DeviceView.TabsPanel.DeviceTabs.Of(start.Kernel).Find("DEV#Drive$DEV#MCE", "PanelBuilderTab");
            Assert.True(tab.Visible);
            // The tab is opened by its own id, which may differ from the name used to find it.
            TreeViewScreenPanel screen = (TreeViewScreenPanel)Open(tab.TabId);
            Assert.Equal(new[] { "Drive identification change" }, screen.TreeViews[0].AllNodes().Select(n => n.Text).ToArray());
            Assert.IsType<CommonServicesPanel.DriveIdentificationChange.CommonTopologyPanel>(screen.CurrentSelectedPanel);
        }

        [Fact]
        public void ParametersList_ShowsTheGroupAndEditsAValueOnlyWithinItsRange()
        {
            TreeViewScreenPanel screen = (TreeViewScreenPanel)Open("ParametersListTabPage");
            GridPanel grid = Assert.IsType<GridPanel>(screen.CurrentSelectedPanel);
            // Each row id ends in "#" and the parameter name, so the part after the last '#'
            // gives, for example, "HSP" from ...|PRM#HSP.
            Assert.Equal(new[] { "BFR", "HSP", "ACC" }, All(grid).OfType<ExtPSGridGrouping>().Single().GetRows().Select(r => r.Id.Substring(r.Id.LastIndexOf('#') + 1)).ToArray());

            IAttribute hsp = start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#HSP|ATB#Value");
            // With range checks still off, 60 is accepted and written to the drive's HSP value.
            Assert.Equal(true, Edit("IsValueInRangeOfEditionAttribute", "60"));
            Assert.Equal(true, Edit("WriteEditModeValueOfEditionAttribute", "60"));
            Assert.Equal("60", hsp.AsString());
            // FortisParametersManager turns range checks off at load (CopyConfiguration → DisableConsistency); only EnableConsistency turns them on again, once the
            // engine has re-enabled consistency, which needs the engine its MD5 check refuses. Nothing else turns them on, so the test does.
            hsp.Range.CheckRangeEnabled = true;
            // With range checks on, 600 is refused by both the check and the write, and HSP keeps
            // 60.
            Assert.Equal(false, Edit("IsValueInRangeOfEditionAttribute", "600"));
            Assert.Equal(false, Edit("WriteEditModeValueOfEditionAttribute", "600"));
            Assert.Equal("60", hsp.AsString());
        }

        [Fact]
        public void ParametersList_ShowsTheLabelsAndValuesInItsCellsAndWritesAValueTypedInOne()
        {
            TreeViewScreenPanel screen = (TreeViewScreenPanel)Open("ParametersListTabPage");
            DataGridView cells = All(screen).OfType<DataGridView>().Single();
            // Each row is shown as its label and its formatted value, joined by "|".
            Func<string[]> shown = () => cells.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].FormattedValue + "|" + r.Cells[1].FormattedValue).ToArray();
            // The rows are filled asynchronously, so the UI thread is pumped until all three are
            // there.
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => cells.RowCount == 3);
            Assert.Equal(new[] { "Standard motor frequency|0", "High speed|50", "Acceleration|0" }, shown());

            IAttribute hsp = start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#HSP|ATB#Value");
            hsp.Range.CheckRangeEnabled = true; // as in the test above
            foreach (string typed in new[] { "60", "600" })
            {
                // Row 1, column 1 is the value cell of High speed.
                cells.CurrentCell = cells.Rows[1].Cells[1];
                Assert.True(cells.BeginEdit(true));
                cells.EditingControl.Text = typed;
                // The cell is marked dirty so that leaving it commits the typed text.
                cells.NotifyCurrentCellDirty(true);
                // Moving the current cell ends the edit and commits it.
                cells.CurrentCell = cells.Rows[0].Cells[1];
                // Both passes end at 60: the first writes it, and the second's 600 is refused,
                // leaving the drive's value and the cell at 60.
                Assert.Equal("60", hsp.AsString());
                Assert.Equal("High speed|60", shown()[1]);
            }

            // Online (connected off the UI thread, as the frame does), the cells show the same.
            var connected = System.Threading.Tasks.Task.Run(() => start.GoOnline());
            // The UI thread keeps serving messages while the connection runs on the pool thread.
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => connected.IsCompleted);
            Assert.True(connected.Result);
            Assert.Equal(new[] { "Standard motor frequency|0", "High speed|60", "Acceleration|0" }, shown());
        }

        private object Edit(string action, string value)
        {
            // One PerformActionRqst is sent to the parameters grid for HSP's Value column, and the
            // Result of the single reply is returned.
            return ((UIMessagesLibrary.UISpecificMessages.PerformActionRspExt)start.GuiManager.TreatRequests("ParametersGrid", new KernelInterfaces.Techno.UiRequestMessage[]
            {
                new UIMessagesLibrary.UISpecificMessages.PerformActionRqst("ParametersGrid", action) { Arguments = new object[] { "MDL#DeviceParameters|GRP#CompleteSettings|PRM#HSP", "Value", value } }
            })[0]).Result;
        }

        [Fact]
        public void InformationTab_ShowsTheTopologyOfTheDrive()
        {
            // The reference is set before the tab opens, so the panel shows it when it loads.
            start.SystemDevice.ParametersManager.GetAttribute(string.Format(Identification, "Current") + "Reference").ChangeFrom(this, "DRIVE-B22", true);
            Control panel = Open("TopologyTabPage");
            // The panel fills asynchronously, so the UI thread is pumped until some control shows
            // the reference.
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => All(panel).Any(c => c.Text == "DRIVE-B22"));
            Assert.Contains(All(panel), c => c.Text == "DRIVE-B22");
            // A QR code image is produced for the shown topology.
            Assert.NotNull(((PictureBox)panel.Controls.Find("pbQRCode", true).Single()).Image);

            // A new device name is written to the drive's PAN0..7 (two characters a register, 16 at most) and shown.
            IAttribute name = start.Kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>("FORTIS" + FortisDtmStart.EnvironmentModelElementSuffix)
                .parameterManagerPort.GetAttribute("MDL#Environment|CFG#ProjectInformation|ATB#DeviceName");
            // Seventeen characters are written, one more than the sixteen that fit.
            name.ChangeFrom(this, "ABCDEFGHIJKLMNOPQ", true);
            Tests.Diagnostics.DiagnosticJobTests.Pump(() => All(panel).Any(c => c.Text == "ABCDEFGHIJKLMNOP"));
            // The name is cut to its first 16 characters, both in the attribute and on the panel.
            Assert.Equal("ABCDEFGHIJKLMNOP", name.AsString());
            // 16706 is 0x4142, the codes of 'A' (0x41) and 'B' (0x42), with the first character in
            // the high byte of PAN0.
            Assert.Equal("16706", ((IAttribute)start.Kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel")
                .GetElement("MDL#DeviceParameters|CFG#RAM|PRM#PAN0|ATB#Value")).AsString());
            Assert.Contains(All(panel), c => c.Text == "ABCDEFGHIJKLMNOP");
        }

        [Fact]
        public void HelpLink_LocatesAPdfIntoTheMissingHelpFile_AndRefusesAnyOtherFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "help-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // help.pdf does not exist yet, which is the missing help file that locating fills in.
            string target = Path.Combine(folder, "help.pdf");
            Open("TopologyTabPage");
            // The information presenter opens the HelpDocument dialog; there the user locates a text file, then a PDF.
            DD.FM.Architecture.FunctionsManagerBrick.ComplexDialogAnswer = (id, data) =>
            {
                // Inside the answer, the test opens the requested dialog itself and hands it the
                // request's data.
                PSDialogBoxGeneric dialog = (PSDialogBoxGeneric)Open(id);
                dialog.SetUserData(data);
                foreach (string located in new[] { "manual.txt", "manual.pdf" })
                {
                    // Both files hold the same text, so only the extension decides which one is
                    // accepted.
                    File.WriteAllText(Path.Combine(folder, located), "%PDF");
                    // Each pass points the file dialog at the file just written.
                    DD.FM.Architecture.FunctionsManagerBrick.FileDialogAnswer = settings => { settings.SelectedFile = Path.Combine(folder, located); return new object[] { 1, settings }; };
                    // Result[0] is still null before each click, so locating the text file left no
                    // result and was refused.
                    Assert.Null(dialog.Result[0]);
                    ((Button)dialog.Controls.Find("buttonLocate", true).Single()).PerformClick();
                }
                // After the PDF is located, the dialog's result is what the help request returns.
                return dialog.Result;
            };
            object result = ((UIMessagesLibrary.UISpecificMessages.PerformActionRspExt)start.GuiManager.TreatRequests("TopologyTabPage", new KernelInterfaces.Techno.UiRequestMessage[]
            {
                new UIMessagesLibrary.UISpecificMessages.PerformActionRqst("TopologyTabPage", "ShowOptionBoardHelp") { Arguments = new object[] { "HHID=OptionBoard::X", target } }
            })[0]).Result;
            // The help request reports 1 once the PDF has been located.
            Assert.Equal(1, ((object[])result)[0]);
            // The target now holds the located PDF's content.
            Assert.Equal("%PDF", File.ReadAllText(target));
            // The folder and every file in it are removed.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Walks the tree depth-first and recursively, yielding each control before its own
        /// children; the control passed in is not yielded itself.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
