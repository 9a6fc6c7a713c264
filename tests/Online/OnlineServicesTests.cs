/*
 * Drives device services of the system device and of the drive directly, with results, events and
 * messages captured in this class. The services are the FDT item list, the dataset lock, the
 * asynchronous protocol release and the Ethernet signature loop. The catch-on-fly panel is also
 * opened in a real form. The constructor routes message boxes into a list. The class itself is the
 * asynchronous launcher, so a service's final result lands in a field and sets an event that the
 * test waits on. Item-list calls go through Items, and ReadProtocol pulls the protocol id out of
 * the XML that a Read returns. Slow state changes are polled with WaitFor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ArchitectureLayer.Services;
using CommonParameterTemplates;
using DD.FM.Architecture;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using UIMessagesLibrary.UISpecificMessages;
using Xunit;

namespace Tests.Online
{
    /// <summary>The frame's item-list, lock and release services, the Ethernet signature loop and the catch-on-fly screen, through the start.</summary>
    [Collection("Start")]
    public class OnlineServicesTests : Tests.Start.StartFixture, IAsynchronousServiceLauncher
    {
        /// <summary>
        /// Path prefix of the applicative-state attributes; inside this class the name hides
        /// System.Environment.
        /// </summary>
        private const string Environment = "MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#";
        /// <summary>
        /// Each message shown during a test, as "title: lines".
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Starts unset; the launcher callback sets it once the asynchronous service has finished.
        /// </summary>
        private readonly ManualResetEvent finished = new ManualResetEvent(false);
        /// <summary>
        /// The last result handed to the launcher callback; read only after finished is set.
        /// </summary>
        private object[] result;

        public OnlineServicesTests()
        {
            // Every message box is answered OK, and its title and joined lines are kept for
            // assertions.
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => { messages.Add(conf.title + ": " + string.Join(" ", lines)); return DD.FM.MsgBt.OK; };
        }

        /// <summary>
        /// Called by the service when an asynchronous run completes; the result is stored before
        /// the event is set, so a waiter sees it.
        /// </summary>
        public void NotifyAsynchronousServiceExecutionFinished(string serviceId, IServiceOwner owner, object[] result)
        {
            this.result = result;
            finished.Set();
        }

        /// <summary>
        /// Polls up to 160 times at 50 ms, about 8 s, and checks once more after the loop, so the
        /// answer reflects the final state even when time runs out.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 160 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>
        /// The request array is cast to object so it travels as one argument to the item-list
        /// service, not as its argument list; the first result is the reply text.
        /// </summary>
        private string Items(params object[] request)
        {
            return (string)start.SystemDevice.ExecuteSynchronousDeviceService("ManageItemListService", (object)request)[0];
        }

        private string ReadProtocol()
        {
            // The StringData element is matched on its local name, so the schema namespaces do not
            // matter; Single throws when the reply holds none or more than one.
            return System.Xml.Linq.XDocument.Parse(Items("Read")).Descendants().Single(e => e.Name.LocalName == "StringData").Attribute("string").Value;
        }

        [Fact]
        public void ManageItemList_GivesTheProtocolItem_AndTakesTheFramesProtocolIntoTheProject()
        {
            List<string> events = new List<string>();
            // Collects every kernel event for the whole test, so the check below also proves that
            // Get, Read and the empty Write raise none.
            start.SystemDevice.Kernel.ServicesManager.EventNotified += (s, e) => events.Add(e.EventName);
            // Get lists the item that the protocol is read and written under.
            Assert.Contains("fdt:id=\"activeProtocolId\"", Items("Get"));
            Assert.Equal("59629a41-285f-11db-a98b-0800200c9a66", ReadProtocol());
            // A Write that carries no item list answers with an empty result.
            Assert.Empty(start.SystemDevice.ExecuteSynchronousDeviceService("ManageItemListService", (object)new object[] { "Write" }));
            const string item = "<FDT xmlns='x-schema:DTMItemListSchema.xml' xmlns:fdt='x-schema:FDTDataTypesSchema.xml'><DtmItemList><DtmItem fdt:id='{0}'>"
                + "<fdt:Variant dataType='ascii'><fdt:StringData string='6cd80f51-019d-4e60-aeac-b10144943b4b'/></fdt:Variant></DtmItem></DtmItemList></FDT>";
            // The project's record of the frame's protocol, which a Write of the protocol item
            // updates.
            IAttribute protocol = start.SystemDevice.ExtraDataParametersManager.GetAttribute(Environment + "CurrentCommProtocol");

            // An item with any other id is ignored; the protocol stays empty.
            Items("Write", string.Format(item, "otherItem"));
            Assert.Equal("", protocol.AsString());
            // Only the activeProtocolId item is taken into the project.
            Items("Write", string.Format(item, "activeProtocolId"));

            Assert.Equal("6cd80f51-019d-4e60-aeac-b10144943b4b", protocol.AsString());
            // That single change raised exactly one event.
            Assert.Equal(new[] { "OnParameterChanged" }, events);
            // Read now reports the written id instead of the earlier one.
            Assert.Equal("6cd80f51-019d-4e60-aeac-b10144943b4b", ReadProtocol());
        }

        [Fact]
        public void ManageItemList_AProtocolItemWithoutStringData_LeavesTheProtocolAsItIs()
        {
            const string item = "<FDT xmlns='x-schema:DTMItemListSchema.xml' xmlns:fdt='x-schema:FDTDataTypesSchema.xml'><DtmItemList><DtmItem fdt:id='activeProtocolId'>{0}</DtmItem></DtmItemList></FDT>";
            IAttribute protocol = start.SystemDevice.ExtraDataParametersManager.GetAttribute(Environment + "CurrentCommProtocol");
            // First the protocol is set through a Write, then changed straight on the attribute,
            // so the last step can show that nothing overwrote it.
            Items("Write", string.Format(item, "<fdt:Variant dataType='ascii'><fdt:StringData string='6cd80f51-019d-4e60-aeac-b10144943b4b'/></fdt:Variant>"));
            protocol.ChangeFrom(this, "59629a41-285f-11db-a98b-0800200c9a66", true);

            // The Variant carries no StringData element.
            Items("Write", string.Format(item, "<fdt:Variant dataType='ascii'/>"));

            Assert.Equal("59629a41-285f-11db-a98b-0800200c9a66", protocol.AsString());
        }

        [Fact]
        public void OnLockDataSet_SetsTheProjectLock()
        {
            // The service answers {true} and stores the flag in the project information.
            Assert.Equal(new object[] { true }, start.SystemDevice.ExecuteSynchronousDeviceService("OnLockDataSet", true));
            Assert.True(start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ProjectInformation|ATB#LockDataSet").AsBoolean());
        }

        [Fact]
        public void PrepareToReleaseCurrentProtocol_ReleasesTheOnlineProtocol_AndSignalsTheWaiter()
        {
            // The release needs an online protocol to release.
            Assert.True(start.GoOnline());
            ManualResetEvent released = new ManualResetEvent(false);

            // The event is passed to the service as its argument, and the test class as the
            // launcher that gets the final result.
            Assert.True(start.SystemDevice.ExecuteAsynchronousDeviceService("PrepareToReleaseCurrentProtocolAsync", this, released));

            // The service must signal the given event and then finish, each within 8000 ms.
            Assert.True(released.WaitOne(8000) && finished.WaitOne(8000));
            Assert.Equal(new object[] { true }, result);
            // After release no protocol is active.
            Assert.Null(start.ProtocolsManager.GetActiveProtocol());
        }

        [Fact]
        public void EthernetConfigSignature_ComparesTheDrivesSignatureFileWithTheProject()
        {
            ((AsynchronousServiceLoop)((DeviceBrick)start.Drive).GetService("EthernetConfigSignatureService")).ChangeWaitTime(50);
            // The signature file in the simulated drive holds the bytes 0x0A 0x1B.
            drive.Files.SetFile("Proc:/Mod/Conf/1/ADV/IPCL/Config.sig", new byte[] { 0x0A, 0x1B });
            // The loop sets this flag while the drive's file and the project disagree.
            IAttribute different = start.SystemDevice.ExtraDataParametersManager.GetAttribute(Environment + "IsEthSignatureDifferent");
            Assert.True(start.GoOnline());
            // With a 50 ms loop, 300 ms lets several comparisons run before the first check.
            Thread.Sleep(300);
            Assert.False(different.AsBoolean());

            // A firmware version change makes the project's signature differ from the drive's
            // file.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Firmware Version").ChangeFromString(this, "V1.1IEXX");

            // The loop has to notice the change within WaitFor's time.
            Assert.True(WaitFor(() => different.AsBoolean()));
            ((DeviceConfigStateParameters)start.Drive.ParametersManager.GetElement("MDL#DeviceParameters|CFG#DeviceConfigStateManagement|PRM#DeviceConfigStatePrm")).EmbeddedEthSignature = "0a-1b";
            // After the embedded signature is set to "0a-1b", the lowercase dash-separated hex of
            // the file's bytes, the two agree again.
            Assert.True(WaitFor(() => !different.AsBoolean()));
        }

        [Fact]
        public void CatchOnFly_OpensWithTheMotorRunningState_AndShowsItsMessage()
        {
            // The motor is reported running before the panel opens, so the panel starts from that
            // state.
            start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#DeviceStates|PRM#MotorRunning|ATB#value").ChangeFrom(this, true);
            using (Form form = new Form())
            {
                // The panel is hosted in a shown form and events are pumped, so its controls take
                // their enabled states.
                Control panel = (Control)start.GuiManager.OpenPanel("CatchOnFly");
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();

                // With the motor running, the trace start button is enabled.
                Assert.True(panel.Controls.Find("btnStartTrace", true).Single().Enabled);
                // A DisplayInformationMessage action with title "Title" and the line "Run" goes
                // through the message-box handler set in the constructor.
                start.GuiManager.TreatRequests("CatchOnFly", new[] { new PerformActionRqst("CatchOnFly") { ActionId = "DisplayInformationMessage", Arguments = new object[] { "Title", new List<string> { "Run" } } } });
                Assert.Equal(new[] { "Title: Run" }, messages);
            }
        }
    }
}
