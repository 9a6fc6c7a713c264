/*
 * Checks, on a start built from the data root that StartJobTests.FindDataRoot finds, the rules the
 * other start tests lean on. These rules are: each brick sits under its element id, the drive
 * module loads and unloads with the topology, tab services change the device view tabs, the drive
 * port comes from the constructor argument or the environment variable, each service goes to the
 * owner its namespace implies, and states kept at two attribute paths stay equal. Each test builds
 * its own FortisDtmStart in a using block, so it is disposed before the next test runs. The Start
 * collection keeps these tests from running in parallel with the other start tests.
 */
using System;
using System.Linq;
using ArchitectureLayer.Services;
using FortisDtmKernelPresenters;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using Xunit;

namespace Tests.Start
{
    /// <summary>The rules the start rests on: element ids, the drive port setting, the owner map, the states kept at two paths.</summary>
    [Collection("Start")]
    public class StartRulesTests
    {
        [Fact]
        public void Bricks_AreRegisteredAtTheirElementIds()
        {
            // Passing a port other than 0 keeps this start from reading the drive port variable;
            // the port test below shows the variable is used when the argument is 0.
            using (FortisDtmStart start = new FortisDtmStart(StartJobTests.FindDataRoot(), 1))
            {
                var elements = start.Kernel.ElementsProvider;
                // An element id is "FORTIS#" followed by the device or module path and the model
                // path. Assert.Same requires the registry to return the very brick that the start
                // exposes, not an equal copy.
                Assert.Same(start.SystemDevice, elements.GetElement("FORTIS#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice"));
                Assert.Same(start.Drive, elements.GetElement("FORTIS#DEV#Drive#DeviceModule.DD.Device"));
                Assert.Same(start.FunctionsManager, elements.GetElement("FORTIS#FunctionModule#FunctionModule.DD.UserFunctions"));
                Assert.Same(start.GuiManager, elements.GetElement("FORTIS#GUIModule#GUIModule.CD.GUIManager"));
                Assert.NotNull(start.SystemDevice.ParametersManager.GetModel("Topology"));
                Assert.NotNull(start.SystemDevice.ExtraDataParametersManager.GetModel("Environment"));
                Assert.NotNull(start.Drive.ParametersManager.GetModel("DeviceParameters").GetConfiguration("RAM"));
                // The address attribute is compared as text, so a value formatted differently (for
                // example with padding) would fail even if it were numerically equal.
                Assert.Equal("3240", start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#mbAddress").AsString());
                // The drive hangs under the system device, which the topology creates.
                Assert.Same(start.SystemDevice, start.Drive.ParentDevice);
                // The drive (and its services device) come from the topology, through the start's device module loader.
                Assert.Equal(@"data\Drive.V1", ((DeviceBrick)start.Drive).ModuleFolder);
                // A nested device id joins the parent id and its own id with "$"; the services
                // device's parent must be the drive itself.
                Assert.Same(start.Drive, start.GetDevice("DEV#Drive$DEV#Services").ParentDevice);
                // The services device's extra-data model is registered under the nested id,
                // between "FORTIS#" and the model path.
                Assert.NotNull(elements.GetElement("FORTIS#DEV#Drive$DEV#Services#DeviceModule.CD.ExtraData.ParameterModel"));
                Assert.True(start.SystemDevice.TopologyCreated);
                Assert.Equal("DTS", start.ProtocolsManager.Protocols[0].Id);
            }
        }

        /// <summary>
        /// Unloading must remove every trace of the drive: the start's device, the system device's
        /// sub-device entry, the registered parameter model and the services it owned. Reloading
        /// must bring back both the drive module and its services.
        /// </summary>
        [Fact]
        public void ApplyingATopologyWithoutTheDrive_UnloadsIt_AndApplyingItAgainReloadsItWithItsServices()
        {
            using (FortisDtmStart start = new FortisDtmStart(StartJobTests.FindDataRoot(), 1))
            {
                // The topology service GetDevicesModulesToLoad chooses the drive module from the drive's identification:
                // firmware index (VGP) "0" gives data\Drive.V1, index "4" matches no drive module.
                const string firmwareIndex = "MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_VGP";
                var topology = start.SystemDevice.ParametersManager;

                // Index "4" matches no drive module, so the next apply finds no drive to load.
                topology.GetAttribute(firmwareIndex).ChangeFromString(this, "4");
                start.SystemDevice.ApplyTopology(false);
                Assert.Null(start.GetDevice("DEV#Drive"));
                Assert.False(start.SystemDevice.SubDevices.ContainsKey("DEV#Drive"));
                Assert.False(start.Kernel.ElementsProvider.ContainsElement("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel"));
                // Every registered service's owner is cast to IDeviceBrick, so an owner of another
                // type would make this check throw instead of pass.
                Assert.DoesNotContain(start.RegisteredServices, s => ((IDeviceBrick)s.Owner).DeviceId == "DEV#Drive");

                // Restoring index "0" selects data\Drive.V1 again, so the drive is rebuilt from
                // scratch.
                topology.GetAttribute(firmwareIndex).ChangeFromString(this, "0");
                start.SystemDevice.ApplyTopology(false);
                DeviceBrick drive = (DeviceBrick)start.GetDevice("DEV#Drive");
                Assert.NotNull(drive);
                // The type's full name shows that the reloaded drive got its module's own
                // StatesSynchro service back.
                Assert.Equal("BelroRa.Connect.SynchronizeStatesDriveV1", drive.GetService("StatesSynchro").GetType().FullName);
                // The registered model brick must hand out the same parameters manager as the
                // reloaded drive; a brick left over from before the unload would fail this check.
                Assert.Same(drive.ParametersManager, start.Kernel.ElementsProvider.GetElement<ParametersManager.Architecture.ParametersManagerBrick>("FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel").parameterManagerPort);
            }
        }

        [Fact]
        public void TabServices_ChangeTheDeviceViewTabs()
        {
            using (FortisDtmStart start = new FortisDtmStart(StartJobTests.FindDataRoot(), 1))
            {
                var services = start.Kernel.ServicesManager;
                // The first call passes the arguments loose and the others pass an object array;
                // both forms reach the service. This call answers an array holding true.
                Assert.Equal(new object[] { true }, services.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", "DEV#Drive", "ServicesTabPage", true));
                services.ExecuteInternalService("DeviceView.TabsPanel.EnableTab", new object[] { "DEV#Drive", "OperateTab", false });
                services.ExecuteInternalService("DeviceView.TabsPanel.ActivateTab", new object[] { "DEV#Drive", "ServicesTabPage" });

                // DeviceTabs.Of reads the tab state kept for the kernel, so it sees every change
                // the services made above.
                DeviceView.TabsPanel.DeviceTabs tabs = DeviceView.TabsPanel.DeviceTabs.Of(start.Kernel);
                Assert.False(tabs.Find("DEV#Drive", "OperateTab").Enabled);
                Assert.Equal("ServicesTabPage", tabs.Active.TabId);

                services.ExecuteInternalService("DeviceView.TabsPanel.ChangeVisibilityOfTab", new object[] { "DEV#Drive", "ServicesTabPage", false });
                Assert.False(tabs.Find("DEV#Drive", "ServicesTabPage").Visible);
                services.ExecuteInternalService("DeviceView.TabsPanel.RemoveTab", new object[] { "DEV#Drive", "ServicesTabPage" });
                Assert.Null(tabs.Find("DEV#Drive", "ServicesTabPage"));
                // Removing the active tab leaves no tab active.
                Assert.Null(tabs.Active);
                // With the tab id left out, RemoveTab answers false.
                Assert.Equal(new object[] { false }, services.ExecuteInternalService("DeviceView.TabsPanel.RemoveTab", new object[] { "DEV#Drive" }));
            }
        }

        [Fact]
        public void DrivePort_ComesFromTheArgument_ElseFromDrivePort()
        {
            // The variable is process-wide, so its value is saved here and put back in finally;
            // this keeps other tests from seeing 50321.
            string saved = Environment.GetEnvironmentVariable(FortisDtmStart.DrivePortVariable);
            try
            {
                Environment.SetEnvironmentVariable(FortisDtmStart.DrivePortVariable, "50321");
                // Port 0 makes the start take the port from the variable.
                using (FortisDtmStart start = new FortisDtmStart(StartJobTests.FindDataRoot(), 0))
                {
                    Assert.Equal(50321, start.DrivePort);
                    // The protocols manager connects to the loopback address on that port.
                    Assert.Equal(new object[] { "127.0.0.1", 50321 }, start.ProtocolsManager.UserConnectionInfo);
                }
                // The variable still holds 50321, yet a nonzero argument wins.
                using (FortisDtmStart start = new FortisDtmStart(StartJobTests.FindDataRoot(), 40123))
                {
                    Assert.Equal(40123, start.DrivePort);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable(FortisDtmStart.DrivePortVariable, saved);
            }
        }

        [Fact]
        public void Services_GoToTheOwnerTheMapNames_AndEachIdOnceAnOwner()
        {
            using (FortisDtmStart start = new FortisDtmStart(StartJobTests.FindDataRoot(), 1))
            {
                foreach (Service service in start.RegisteredServices)
                {
                    string owner = ((IDeviceBrick)service.Owner).DeviceId;
                    string ns = service.GetType().Namespace;
                    // Services in BriraTix namespaces or in RENLAVO.SysDev.System must belong to
                    // the system device; services in other namespaces are not checked by this
                    // rule.
                    if (ns.StartsWith("BriraTix", StringComparison.Ordinal) || ns == "RENLAVO.SysDev.System")
                    {
                        Assert.Equal("System", owner);
                    }
                    // The trailing dot keeps a namespace such as "ValriZoX" from matching while
                    // still taking every sub-namespace of ValriZo.
                    if (ns == "ValriZo" || ns.StartsWith("ValriZo.", StringComparison.Ordinal))
                    {
                        Assert.Equal("DEV#Drive", owner);
                    }
                }
                // Keys are owner + "/" + id. If the distinct count equals the total, no owner
                // holds the same id twice; the same id under two owners is still allowed.
                Assert.Equal(start.RegisteredServices.Count,
                    start.RegisteredServices.Select(s => ((IDeviceBrick)s.Owner).DeviceId + "/" + s.Id).Distinct().Count());
                // A service dropped for lacking an owner would show in NotRegisteredServices with
                // "no owner" in its message.
                Assert.DoesNotContain(start.NotRegisteredServices, n => n.Contains("no owner"));
            }
        }

        [Fact]
        public void StatesKeptAtTwoPaths_StayEqual()
        {
            using (FortisDtmStart start = new FortisDtmStart(StartJobTests.FindDataRoot(), 1))
            {
                // This is the short path for the connection status, in the system device's
                // extra-data Environment model.
                IAttribute shortPath = start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value");
                shortPath.ChangeFrom(this, (uint)ConnexionStatus.ConnectionInProgress);
                // A write at the short path must show through the start's ConnectionStatus.
                Assert.Equal(ConnexionStatus.ConnectionInProgress, start.ConnectionStatus);

                // SynchronizedAttribute is the long-path copy; a write to it must reach the short
                // path read below.
                IAttribute longSynchronized = start.SynchronizedAttribute;
                longSynchronized.ChangeFromString(this, "YES");
                Assert.Equal("YES", start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ApplicativeStates|PRM#Synchronized|ATB#value").AsString());
                // Setting "NO" and Disconnected again leaves the states as an unsynchronized,
                // offline start has them.
                longSynchronized.ChangeFromString(this, "NO");
                shortPath.ChangeFrom(this, (uint)ConnexionStatus.Disconnected);
            }
        }
    }
}
