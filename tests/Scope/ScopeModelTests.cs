/*
 * Drives the scope subsystem through the shared start fixture. Each test reaches the scope brick,
 * its configuration service and its scope data parameters manager through the kernel's element
 * provider. It then acts on a ScopeBusinessPresenter with SetInfoRqst and PerformActionRqst
 * requests, or runs menu functions with start.RunFunction. File, message and complex dialogs are
 * answered by setting the static answer delegates on FunctionsManagerBrick before the function
 * runs. Panels are hosted in a throwaway Form, and Application.DoEvents pumps its message loop
 * inside bounded polling loops so asynchronous drawing and writing can finish before the asserts.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DD.FM;
using DD.FM.Architecture;
using FortisDtmKernelPresenters;
using GUILibraryInterfaces.DialogBox;
using KernelInterfaces.Techno;
using ParametersManager.Architecture;
using ScopeCommon;
using ScopeGUI;
using ScopeGUI.Architecture;
using Tests.Start;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.Scope
{
    /// <summary>
    /// The scope through the start: the scope tab from the scope menu, channels and sampling, a slow and a fast acquisition from
    /// the drive stand-in drawn on the tab, the fast trigger and captured data, FFT, trace comments, configuration files (and one of another device),
    /// trace export/import and image, and an empty acquisition (no channel: refused).
    /// </summary>
    [Collection("Start")]
    public class ScopeModelTests : StartFixture
    {
        /// <summary>
        /// Every request sent to a presenter carries this id, and Presenter() initializes with it,
        /// so Perform and SetInfoRqst reach the same presenter.
        /// </summary>
        private const string PanelId = "ScopePanel";
        /// <summary>
        /// xUnit builds a new instance for each test, so the GUID gives every test its own
        /// temporary folder for images, configuration and trace files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "scope-tests-" + Guid.NewGuid().ToString("N"));

        public ScopeModelTests()
        {
            // The folder must exist before any service is told to write a file into it.
            Directory.CreateDirectory(folder);
        }

        /// <summary>
        /// The fixture is disposed first; only an IOException from the recursive delete is
        /// swallowed, so a file still held open does not turn cleanup into a test failure.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Looked up again on every access and takes the first ScopeGUIBrick the kernel provides.
        /// </summary>
        private ScopeGUIBrick Scope
        {
            get { return start.Kernel.ElementsProvider.GetElements<ScopeGUIBrick>()[0]; }
        }

        private IScopeConfiguration Configuration
        {
            // The configuration is resolved from the scope brick's own services manager each time,
            // so it reflects the current active scope and acquisition state.
            get { return Scope.ServicesManager.GetService<IScopeConfiguration>(); }
        }

        private IParametersManagerPort ScopeData
        {
            // The scope data manager is the element whose id is the start's domain id followed by
            // ScopeGUIBrick.ScopeDataSuffix; the trace points are written through its attributes.
            get { return start.Kernel.ElementsProvider.GetElement<ParametersManagerBrick>(FortisDtmStart.DomainId + ScopeGUIBrick.ScopeDataSuffix).parameterManagerPort; }
        }

        /// <summary>
        /// Builds a fresh presenter that is bound to the kernel before it is initialized under
        /// PanelId. Several tests call it only for this initialization and ignore the returned
        /// presenter.
        /// </summary>
        private ScopeBusinessPresenter Presenter()
        {
            ScopeBusinessPresenter presenter = new ScopeBusinessPresenter();
            presenter.SetKernel(start.Kernel);
            Assert.True(presenter.InitializePresenter(PanelId));
            return presenter;
        }

        [Fact]
        public void ScopeMenu_ActivatesTheScopeTab_WhosePanelOpensWithItsPresenters()
        {
            // The scope menu function must return a non-null result within 5000 ms before the
            // active tab is checked.
            Assert.NotNull(start.RunFunction("ScopeFastService", 5000));
            DeviceView.TabsPanel.DeviceTabs.TabEntry tab = DeviceView.TabsPanel.DeviceTabs.Of(start.Kernel).Active;
            // The active tab is identified as device id and tab id joined by a slash, so this
            // requires the drive's ScopeTabPage.
            Assert.Equal("DEV#Drive/ScopeTabPage", tab.DeviceId + "/" + tab.TabId);
            Assert.Equal(ScopeType.Fast, Configuration.ActiveScopeType);

            using (Form form = new Form())
            {
                // The panel opened under the tab id must be a ScopePanelContainer. It is added to
                // a shown form so its controls are created before the presenter is looked up.
                ScopePanel.ScopePanelContainer panel = Assert.IsType<ScopePanel.ScopePanelContainer>(start.GuiManager.OpenPanel(tab.TabId));
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();
                Assert.IsType<ScopePanel.ScopePresenter>(panel.GetHMIPresenter(tab.TabId));
                string image = Path.Combine(folder, "trace.png");
                // Every file dialog is answered with the image path, and the settings are returned
                // in the array the caller reads.
                FunctionsManagerBrick.FileDialogAnswer = settings => { settings.SelectedFile = image; return new object[] { 1, settings }; };
                Assert.NotNull(start.RunFunction("ScopeCopyTraceImageService", 5000));
                // The image is written asynchronously, so the loop pumps messages for at most 50 ×
                // 20 ms, about one second, until the file appears.
                for (int i = 0; i < 50 && !File.Exists(image); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.True(File.Exists(image));
                start.GuiManager.ClosePanel(tab.TabId);
            }
        }

        /// <summary>
        /// The same acquisition path runs once with the slow scope and once with the fast scope.
        /// </summary>
        [Theory]
        [InlineData(ScopeType.Slow)]
        [InlineData(ScopeType.Fast)]
        public void Acquisition_ReadsTheChannelFromTheDrive_AndTheScopeTabDrawsIt(ScopeType type)
        {
            // An acquisition reads from the drive, so the start must be online first.
            Assert.True(start.GoOnline());
            // The value put into register 12004 is the one the trace's first point must show after
            // acquisition, here 1234.
            drive.SetRegister(12004, 1234);
            using (Form form = new Form())
            {
                ScopePanel.ScopePanelContainer panel = (ScopePanel.ScopePanelContainer)start.GuiManager.OpenPanel("ScopeTabPage");
                form.Controls.Add(panel);
                form.Show();
                // The presenter is taken from the panel's own data, so the requests reach the
                // presenter the tab draws from.
                ScopeBusinessPresenter presenter = (ScopeBusinessPresenter)start.GuiManager.GetPanelData("ScopeTabPage").Presenter;
                string path = SpdPath;
                // The scope type is switched before the channel is added, so the channel lands in
                // the chosen scope.
                presenter.TreatCurrentRequest(new SetInfoRqst(PanelId) { InfoId = "ScopeTypeChanged", Value = type });
                Assert.Equal(true, Perform(presenter, "AddChannelParameter", new ChannelParamControlInfo { Path = path, DeviceName = "DEV#Drive", Enabled = true }));

                Perform(presenter, "PrepareStartDataAcquisition", null);
                DateTime end = DateTime.UtcNow.AddSeconds(15);
                ScopeGUI.Architecture.ScopeModel.TraceData trace = null;
                bool forced = false;
                // Because of short-circuit evaluation, the trace is fetched only once Run is
                // false. The loop keeps going while the acquisition runs, or while the stopped
                // trace for this path and device has no points, and gives up after 15 s.
                while ((Configuration.Acquisition.Run || (trace = Scope.Controller.ChannelController.GetTraceData(path, "DEV#Drive")).Data.Count == 0) && DateTime.UtcNow < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                    // The forced flag makes the ForceTrigger action go out only once, on the first
                    // pass that sees the acquisition running.
                    if (Configuration.Acquisition.Run && !forced)
                    {
                        forced = true;
                        Perform(presenter, "ForceTrigger", null);
                    }
                }

                Assert.False(Configuration.Acquisition.Run);
                Assert.Equal(1234, trace.Data[0]);
                // Another 20 × 20 ms of message pumping gives the chart time to draw the acquired
                // trace.
                for (int i = 0; i < 20; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                // Single requires exactly one control named scopeControl anywhere in the panel's
                // tree.
                Oscilloscope.Graph.Components.ScopeControl chart = (Oscilloscope.Graph.Components.ScopeControl)panel.Controls.Find("scopeControl", true).Single();
                Oscilloscope.Graph.Data.TraceGraphInfo drawn;
                Oscilloscope.Graph.Data.ChannelGraphInfo channel;
                // The drawn trace is found by the model trace's id, and its values are compared as
                // doubles, so 1234 becomes 1234.0.
                Assert.True(chart.GetChannelAndTraceByTraceId(out drawn, out channel, trace.Id));
                Assert.Contains(1234.0, drawn.TraceData.Values);
                // The drawn trace is marked selected before the comment service runs.
                drawn.IsSelected = true;
                // The comment dialog's answer is built ahead of time from the trace's current
                // comments with "peak" typed. The complex dialog delegate then returns that answer
                // and records which dialog id was requested.
                object[] typed = DialogOk("AddTraceComment", trace.Comments, dialog => dialog.Controls.Find("txtComment", true)[0].Text = "peak");
                string opened = null;
                FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { opened = id; return typed; };
                // The service is started with a zero timeout, and the loop below waits up to about
                // one second for the comment to reach the trace.
                start.RunFunction("ScopeAddTraceCommentService", 0);
                for (int i = 0; i < 50 && trace.Comments != "peak"; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.Equal("AddTraceComment", opened);
                Assert.Equal("peak", trace.Comments);
                Perform(presenter, "StopDataAcquisition", null);
                // After the stop action, register 16001 of the drive must read 3.
                Assert.Equal(3, drive.GetRegister(16001));
                start.GuiManager.ClosePanel("ScopeTabPage");
            }
        }

        [Fact]
        public void FastTriggerAndCaptureData_AreWrittenToTheDrive_AndTheCapturedValueComesBack()
        {
            // The trigger and capture settings are written to the drive, so this runs online, and
            // register 12004 holds the value the capture must return.
            Assert.True(start.GoOnline());
            drive.SetRegister(12004, 77);
            ScopeBusinessPresenter presenter = Presenter();
            presenter.TreatCurrentRequest(new SetInfoRqst(PanelId) { InfoId = "ScopeTypeChanged", Value = ScopeType.Fast });
            Perform(presenter, "AddChannelParameter", new ChannelParamControlInfo { Path = SpdPath, DeviceName = "DEV#Drive", Enabled = true });
            // A capture parameter on the same path is added directly to the active fast scope and
            // enabled, without going through the presenter.
            Configuration.ActiveScope.Capture.AddParameter(new ParamControlInfo { Path = SpdPath, DeviceName = "DEV#Drive" });
            Configuration.ActiveScope.Capture.CaptureEnable = true;
            // A falling-edge trigger at level "-5" on the channel's path; Single throws unless the
            // configuration offers exactly one FallingEdge condition type.
            TriggerParamControlInfo trigger = new TriggerParamControlInfo { Path = SpdPath, DeviceName = "DEV#Drive", Enabled = true, HighLevel = "-5" };
            trigger.Type = Configuration.FmkTriggerConditionTypeList.Single(t => t.Id == "FallingEdge");
            Assert.True(Scope.Controller.TriggerController.AddParameter(trigger));
            // The trigger is first added through the trigger controller, then pushed with the
            // presenter's UpdateTrigger action, which must answer true.
            Assert.Equal(true, Perform(presenter, "UpdateTrigger", trigger));

            Perform(presenter, "StartDataAcquisition", null);
            // There is no form here, so the loop only sleeps, for at most 250 × 20 ms, about 5 s,
            // until the acquisition has stopped and capture values are present.
            for (int i = 0; i < 250 && (Configuration.Acquisition.Run || string.IsNullOrEmpty(Configuration.ActiveScope.Capture.ModelParametersValues)); i++)
            {
                Thread.Sleep(20);
            }

            // The registers are compared in order: 16003 = 1, 16005 = 12004, 16006 = 2, 16011 =
            // 0xFFFB (the trigger level -5 as a 16-bit two's complement value), 16013 = 0xFFFF,
            // 16024 = 12004.
            Assert.Equal(new[] { 1, 12004, 2, 0xFFFB, 0xFFFF, 12004 }, new ushort[] { 16003, 16005, 16006, 16011, 16013, 16024 }.Select(drive.GetRegister));
            // The captured values string must begin with 77, the value placed in register 12004
            // before the start.
            Assert.StartsWith("77", Configuration.ActiveScope.Capture.ModelParametersValues);
        }

        [Fact]
        public void ScopeMenu_SetsTheFft_AndTogglesTheCaptureData()
        {
            // Only the presenter's initialization is needed, so its result is discarded.
            Presenter();
            // The display mode is kept so the test can check that the dialog leaves it unchanged.
            FftDisplayMode mode = Configuration.FftSetting.FftDisplayMode;
            // The dialog is fed a copy of the current FFT settings. It types 5 as the starting
            // point and picks index 2 of the number-of-points list, which the assert below expects
            // to be 512.
            object[] typed = DialogOk("FftConfiguration", new FftSettings(Configuration.FftSetting), dialog =>
            {
                dialog.Controls.Find("txtStartingPoint", true)[0].Text = "5";
                ((ComboBox)dialog.Controls.Find("cmbNberOfPoints", true)[0]).SelectedIndex = 2;
            });
            string opened = null;
            FunctionsManagerBrick.ComplexDialogAnswer = (id, data) => { opened = id; return typed; };
            Assert.NotNull(start.RunFunction("ScopeFFTConfigurationService", 5000));
            Assert.Equal("FftConfiguration", opened);
            // The new settings must equal starting point 5, 512 points and the original display
            // mode.
            Assert.Equal(new FftSettings(5, 512, mode), Configuration.FftSetting);

            Assert.NotNull(start.RunFunction("ScopeCaptureDataService", 5000));
            // The capture data function toggles, and its checked state is read from the
            // DEV#DriveFunctions functions.
            Assert.Equal(true, start.FunctionsManager.GetFunctionState("DEV#DriveFunctions", "ScopeCaptureDataService", "Status.checked"));
        }

        [Fact]
        public void Channels_AreAddedOnceAndRemoved_AndTheRateIsSet()
        {
            ScopeBusinessPresenter presenter = Presenter();
            ChannelParamControlInfo channel = new ChannelParamControlInfo { Path = SpdPath, DeviceName = "DEV#Drive", Enabled = true };
            Assert.Equal(true, Perform(presenter, "AddChannelParameter", channel));
            // Adding the same channel a second time returns false, so a channel is never
            // duplicated.
            Assert.Equal(false, Perform(presenter, "AddChannelParameter", channel));
            Assert.Equal(SpdPath, Configuration.ActiveScope.Channels[0].ParameterPath);

            // The rate is sent as the double 10.0 and read back from the sampling settings as 10.
            presenter.TreatCurrentRequest(new SetInfoRqst(PanelId) { InfoId = "Rate", Value = 10.0 });
            Assert.Equal(10, Configuration.ActiveScope.Sampling.Rate);

            Assert.Equal(true, Perform(presenter, "DeleteChannelParameter", channel));
            // Deleting the channel clears the first channel slot's path; the slot itself stays in
            // the list.
            Assert.True(string.IsNullOrEmpty(Configuration.ActiveScope.Channels[0].ParameterPath));
        }

        private string SpdPath
        {
            // The Path of the drive's PRM#SPD parameter in its CFG#RAM configuration. It is used
            // as the channel, trigger and capture path throughout.
            get { return ((ParametersManager.Valorizations.Parameters.IParameter)start.Drive.ParametersManager.GetElement("MDL#DeviceParameters|CFG#RAM|PRM#SPD")).Path; }
        }

        /// <summary>The scope dialog registered under panelId, opened through the GUI manager with its caller's data (then laid out, as the frame does), edited, OK: the answer its caller reads.</summary>
        private object[] DialogOk(string panelId, object data, Action<Control> edit)
        {
            using (Form window = new Form())
            {
                PSDialogBoxGeneric dialog = (PSDialogBoxGeneric)start.GuiManager.OpenPanel(panelId);
                window.Controls.Add(dialog);
                window.Show();
                // The caller's data is set before BuildLayout, so the layout is built from that
                // data.
                dialog.SetUserData(data);
                dialog.BuildLayout(null);
                // The edit runs after layout, once the named controls it looks up exist, and OK is
                // pressed through the command bar's buttonOk.
                edit(dialog);
                ((CommandBar)dialog.Controls.Find("commandBar", true)[0]).buttonOk.PerformClick();
                // The result is read inside the using block, before the window and dialog are
                // disposed.
                return dialog.Result;
            }
        }

        private static object Perform(ScopeBusinessPresenter presenter, string action, object argument)
        {
            // Sends the named action with its argument to PanelId and returns the response's
            // Result. It returns null whenever the reply is not a PerformActionRspExt.
            PerformActionRspExt response = presenter.TreatCurrentRequest(new PerformActionRqst(PanelId) { ActionId = action, Arguments = argument }) as PerformActionRspExt;
            return response != null ? response.Result : null;
        }

        [Fact]
        public void ScopeMenu_SavesAndOpensTheConfigurationFile()
        {
            Presenter();
            string file = Path.Combine(folder, "scope.xml");
            // The save and the open both get the same file path from the file dialog, and every
            // message dialog raised on the way is answered Yes.
            FunctionsManagerBrick.FileDialogAnswer = settings => { settings.SelectedFile = file; return new object[] { 1, settings }; };
            FunctionsManagerBrick.MessageDialogAnswer = (configuration, lines) => MsgBt.Yes;
            // A rate of 250 is saved, then changed to 10, so only a real reload can bring back
            // 250.
            Configuration.ActiveScope.Sampling.Rate = 250;
            Assert.NotNull(start.RunFunction("ScopeSaveConfigurationService", 5000));
            Assert.True(File.Exists(file));
            Configuration.ActiveScope.Sampling.Rate = 10;

            Assert.NotNull(start.RunFunction("ScopeOpenConfigurationService", 5000));
            // The reloaded rate is read from SlowScope, so ActiveScope here is expected to be the
            // slow scope.
            Assert.Equal(250, Configuration.SlowScope.Sampling.Rate);
        }

        [Fact]
        public void Configuration_OfAnotherDevice_IsRefused()
        {
            Presenter();
            string file = Path.Combine(folder, "other.xml");
            // The file is saved directly through the controller, without the menu or its dialogs.
            Assert.True(Scope.Controller.SaveScopeConfiguration(file));
            // The device id in the file is rewritten as text. Replace matches only this exact
            // attribute text, and the file then names another device.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<DtmId value=\"DEV#Drive\"", "<DtmId value=\"DEV#Other\""));

            // Opening a configuration whose DtmId names a different device throws
            // DeviceMismatchException.
            Assert.Throws<DeviceMismatchException>(() => Scope.Controller.OpenScopeConfiguration(file));
        }

        [Fact]
        public void TracePoints_WrittenByTheServices_ReachTheTrace_AndTheMenuExportsAndImportsThemWithTheirComment()
        {
            ScopeBusinessPresenter presenter = Presenter();
            IScopeConfiguration configuration = Configuration;
            // A free trace is taken from the configuration, and its points are written through the
            // scope data attribute addressed by the trace's id.
            ScopeGUI.Architecture.ScopeModel.TraceData trace = configuration.GetFreeTrace();
            ParametersManager.Valorizations.Attributes.IAttribute points = ScopeData.GetAttribute("MDL#ScopeDataPM|CFG#ScopeTraces|PRM#" + trace.Id + "|ATB#Trace");
            // "{(0;1)}" sets a single point. The "+" prefix then appends the § separated points
            // (1;2) and (2;3), giving 3 points whose last value is 3.
            points.ChangeFromString(null, "{(0;1)}", true);
            points.ChangeFromString(null, "+{(1;2)§(2;3)}", true);
            Assert.Equal(3, trace.Data.Count);
            Assert.Equal(3, trace.Data[2]);

            trace.Name = "SPD";
            trace.Comments = "peak";
            string file = Path.Combine(folder, "traces.xml");
            // Export and import use the same file, so the import reads back what was just
            // exported.
            FunctionsManagerBrick.FileDialogAnswer = settings => { settings.SelectedFile = file; return new object[] { 1, settings }; };
            Assert.NotNull(start.RunFunction("ScopeExportService", 5000));
            Assert.NotNull(start.RunFunction("ScopeImportService", 5000));
            // After import there must be exactly one trace of type Imported, with the name, point
            // count and comment of the exported trace.
            ScopeGUI.Architecture.ScopeModel.TraceData imported = configuration.TraceDataList.Single(t => t.Type == TraceType.Imported);
            Assert.Equal("SPD", imported.Name);
            Assert.Equal(3, imported.Data.Count);
            Assert.Equal("peak", imported.Comments);
        }

        [Fact]
        public void ImportedTrace_KeepsItsPointsOnTheScopeTab_WhenTheDisplaySwitchesToFft()
        {
            Presenter();
            ScopeGUI.Architecture.ScopeModel.TraceData trace = Configuration.GetFreeTrace();
            // All three points are written in one change, separated by §.
            ScopeData.GetAttribute("MDL#ScopeDataPM|CFG#ScopeTraces|PRM#" + trace.Id + "|ATB#Trace").ChangeFromString(null, "{(0;1)§(1;2)§(2;3)}", true);
            string file = Path.Combine(folder, "traces.xml");
            FunctionsManagerBrick.FileDialogAnswer = settings => { settings.SelectedFile = file; return new object[] { 1, settings }; };
            Assert.NotNull(start.RunFunction("ScopeExportService", 5000));
            // The panel is opened after the export and before the import, so the imported trace is
            // drawn on it.
            ScopePanel.ScopePanelContainer panel = (ScopePanel.ScopePanelContainer)Open("ScopeTabPage");
            start.RunFunction("ScopeImportService", 0);
            Oscilloscope.Graph.Components.ScopeControl chart = (Oscilloscope.Graph.Components.ScopeControl)panel.Controls.Find("scopeControl", true).Single();
            Oscilloscope.Graph.Data.TraceGraphInfo drawn = null;
            Oscilloscope.Graph.Data.ChannelGraphInfo channel;
            // Polls for at most 100 × 20 ms. The drawn trace is looked up again each pass once an
            // imported trace exists, and the loop ends when it has points.
            for (int i = 0; i < 100 && (drawn == null || drawn.TraceData.Count == 0); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
                ScopeGUI.Architecture.ScopeModel.TraceData imported = Configuration.TraceDataList.FirstOrDefault(t => t.Type == TraceType.Imported);
                if (imported != null)
                {
                    chart.GetChannelAndTraceByTraceId(out drawn, out channel, imported.Id);
                }
            }

            Assert.Equal(3, drawn.TraceData.Count);

            panel.SwitchFFT(true);   // the trace view's FFT switch: the imported trace is not refetched, it keeps its points
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }

            // The switch must change the configuration's active display type to FFT.
            Assert.Equal(TraceDisplayType.FFT, Configuration.ActiveDisplayType);
            Assert.Equal(3, drawn.TraceData.Count);
            start.GuiManager.ClosePanel("ScopeTabPage");
        }

        [Fact]
        public void EmptyAcquisition_IsRefused_AndTheScopeStaysStopped()
        {
            ScopeBusinessPresenter presenter = Presenter();
            // The acquisition object is captured before the actions, and the asserts read its
            // state afterwards.
            var acquisition = Configuration.Acquisition;
            Perform(presenter, "PrepareStartDataAcquisition", null);
            Perform(presenter, "StartDataAcquisition", null);
            // With no channel configured, the start is refused: the scope stays stopped, start
            // stays enabled, and the status begins with SCOPE_CHANNELS_NOT_CONFIGURED.
            Assert.False(acquisition.Run);
            Assert.Equal(ScopeStates.STOPPED, acquisition.ScopeStateCurrent);
            Assert.True(acquisition.StartEnable);
            Assert.StartsWith("SCOPE_CHANNELS_NOT_CONFIGURED", acquisition.Status);
        }
    }
}
