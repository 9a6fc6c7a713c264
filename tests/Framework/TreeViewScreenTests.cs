/*
 * Builds a kernel with a GUI manager and an environment parameter model, and registers a tree-view
 * screen whose configuration links tree nodes to child panels. The screen is shown in a form, and
 * WinForms messages are pumped so it can build its tree. Its first link is then selected, and the
 * test checks that the linked panel is opened with its data source and filter set. The active node
 * is also recorded in the environment model. Selecting the second node must swap in the other
 * child panel and its data source.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonFmkHmiLib.TreeViewScreenPanel;
using GUILibraryInterfaces.FunctionalPanel;
using GUIManager.Architecture;
using Kernel.Architecture;
using ParametersManager.Architecture;
using Xunit;

namespace Tests.Framework
{
    /// <summary>
    /// The tree-view screens (TreeViewScreenPanel + TreeViewScreenBusinessPresenter):
    /// the trees come from the panel configuration, a selected node opens its linked panel through
    /// the GUI manager, gives it its data source and records the active node.
    /// </summary>
    // WinForms under Mono hangs when two test threads build forms at once: the window tests
    // share the "Start" collection, so they never run in parallel with each other.
    [Collection("Start")]
    public class TreeViewScreenTests
    {
        /// <summary>
        /// One tab shows tree TVMonitoring. Both links hang under a Motor node, and only
        /// MonDS.Speed has a filter. The Current link has no text attribute.
        /// </summary>
        private const string ScreenConfiguration = @"<TreeViewScreen><Owner id='DEV#Drive'>
<Section name='Monitoring.Representations'><Item id='GridRepresentation' default='true'/></Section>
<Section name='Monitoring.Tabs'><Item id='TVMon' text='Monitoring'/></Section>
<Section name='Monitoring.TreeViewStructureTabLinks'><Item tab='TVMon' treeView='TVMonitoring'/></Section>
<Section name='Monitoring.Links'>
 <Item representation='GridRepresentation' treeView='TVMonitoring' node='Motor.Speed' text='Speed' panel='Test.Child' dataSource='MonDS.Speed'/>
 <Item representation='GridRepresentation' treeView='TVMonitoring' node='Motor.Current' panel='Test.Child2' dataSource='MonDS.Current'/>
</Section>
<Section name='Monitoring.Filters'><Item dataSource='MonDS.Speed' column='Group' value='A'/></Section>
</Owner></TreeViewScreen>";

        /// <summary>A linked panel: keeps the data source it is given.</summary>
        public class ChildPanel : FunctionalPanel
        {
            /// <summary>
            /// Only set when the screen passes DATA_SOURCE_DATASET, so it stays null if the panel
            /// never gets a data source.
            /// </summary>
            public object DataSet { get; private set; }

            public override void SetPropertyValue(string propertyName, object propertyValue)
            {
                // The base call runs first, so the value is still stored in the panel's property
                // values, where GetPropertyValue reads it.
                base.SetPropertyValue(propertyName, propertyValue);
                if (propertyName == "DATA_SOURCE_DATASET")
                {
                    DataSet = propertyValue;
                }
            }
        }

        /// <summary>
        /// Lets queued WinForms messages run for about 100 ms: ten passes of DoEvents with a 10 ms
        /// sleep.
        /// </summary>
        private static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void TheScreenBuildsItsTreeAndShowsTheLinkedPanelOfTheSelectedNode()
        {
            DtmKernel kernel = new DtmKernel("FORTIS");
            GUIManagerBrick gui = new GUIManagerBrick("FORTIS" + GUIManagerBrick.ElementIdSuffix, kernel);
            kernel.RegisterElement(gui);
            // The element id must be this exact path, since the screen looks up the ActiveNode
            // attribute under it.
            ParametersManagerBrick environment = new ParametersManagerBrick("FORTIS#SystemDeviceModule#SystemDeviceModule.CD.ExtraData.ParameterModel", kernel);
            kernel.RegisterElement(environment);
            // Both elements are registered before Start, so the kernel starts with them in place.
            kernel.Start();
            // Provides the ActiveNode and ActiveTab attributes that the screen writes when a node
            // or tab is chosen.
            environment.LoadModelFromText("<Models><Model id='Environment'><Configuration id='States'><Configuration id='ApplicativeStates'>"
                + "<Attribute id='ActiveNode' type='String' value=''/><Attribute id='ActiveTab' type='String' value=''/></Configuration></Configuration></Model></Models>");
            gui.RegisterPanel("Test.Screen", typeof(DeviceView.TabsPanel.MonitoringPanel.MonitoringPanel), typeof(GUIDeviceLibrary.Monitoring.MonitoringBusinessPresenter), ScreenConfiguration);
            gui.RegisterPanel("Test.Child", typeof(ChildPanel), null, null);
            gui.RegisterPanel("Test.Child2", typeof(ChildPanel), null, null);

            using (Form form = new Form())
            {
                // The registered MonitoringPanel type is opened through the GUI manager and used
                // as a TreeViewScreenPanel.
                TreeViewScreenPanel screen = (TreeViewScreenPanel)gui.OpenPanel("Test.Screen");
                form.Controls.Add(screen);
                form.Show();
                // Selection and opening the linked panel happen only once the form is shown and
                // its messages are processed.
                Pump();

                Assert.Equal(1, screen.TreeViews.Count);
                // The node paths split on the dot under one Motor parent. Current has no text
                // attribute, yet its node is shown as Current.
                Assert.Equal(new[] { "Motor", "Speed", "Current" }, screen.TreeViews[0].AllNodes().Select(n => n.Text).ToArray());
                // Nothing is selected by the test, so the first link's node is the one selected
                // when the screen opens.
                Assert.Equal("Motor.Speed", screen.CurrentSelectedNode.Tag);
                ChildPanel child = Assert.IsType<ChildPanel>(screen.CurrentSelectedPanel);
                Assert.Equal("Test.Child", child.PanelId);
                Assert.Equal("MonDS.Speed", child.DataSet);
                // Only MonDS.Speed has a Filters entry, and the child receives a filter set for
                // it.
                Assert.NotNull(child.GetPropertyValue("DATA_SOURCE_FILTERSET"));
                // ActiveNode holds the link's data source, MonDS.Speed, not the node path
                // Motor.Speed.
                Assert.Equal("MonDS.Speed", environment.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ActiveNode").AsString());

                screen.SelectNodeByPath("Motor.Current");
                Pump();
                Assert.Equal("Test.Child2", screen.CurrentSelectedPanel.PanelId);
                Assert.Equal("MonDS.Current", ((ChildPanel)screen.CurrentSelectedPanel).DataSet);
                // The owner ids come from the Owner element of the configuration.
                Assert.Equal(new[] { "DEV#Drive" }, screen.ClientOwnerIds.ToArray());
                gui.ClosePanel("Test.Screen");
            }
        }
    }
}
