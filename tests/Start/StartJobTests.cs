/*
 * Checks the connect jobs of FortisDtmStart against a SimulatedDrive loaded from
 * data/DriveSimulator/Drive.xml. Each test gets a new drive and a new start, and Dispose tears
 * both down, start first. Asserts read the connection status, synchronization, running services,
 * function enablement and environment attributes. WaitFor polls for effects that arrive on
 * background services, such as heartbeat loss, state copies and the session info loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using ArchitectureLayer.Services;
using DriveSimulator;
using FortisDtmKernelPresenters;
using RENLAVO.SysDev.Architecture;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// The connect jobs through the start (FortisDtmStart) against the simulated drive on 127.0.0.1: go online (GoOnlineService →
    /// Connect → BeforeConnectedMode / StatesSynchro / AfterConnectedMode of BriraTix and BelroRa → OpenSession over DTS), the heartbeat, the
    /// session info loop, disconnect, and go online with the drive stopped.
    /// </summary>
    [Collection("Start")]
    public class StartJobTests : IDisposable
    {
        /// <summary>
        /// The drive's HMIS value attribute, which the states synchronization fills from the drive.
        /// </summary>
        private const string HmisPath = "MDL#DeviceParameters|CFG#RAM|PRM#HMIS|ATB#Value";
        /// <summary>
        /// The environment's connection and synchronized states, which IAttributePair reads as
        /// strings.
        /// </summary>
        private const string ShortConnexionPath = "MDL#Environment|CFG#ApplicativeStates|PRM#ConnexionStatus|ATB#value";
        private const string ShortSynchronizedPath = "MDL#Environment|CFG#ApplicativeStates|PRM#Synchronized|ATB#value";

        private readonly SimulatedDrive drive;
        private readonly FortisDtmStart start;

        public StartJobTests()
        {
            string root = FindDataRoot();
            // The drive is built from its XML description under the data root.
            drive = new SimulatedDrive(Path.Combine(root, "data", "DriveSimulator", "Drive.xml"));
            // The drive is started with 0 and the start is built with the port it reports, so both
            // ends use the same port.
            drive.Start(0);
            start = new FortisDtmStart(root, drive.Port);
        }

        public void Dispose()
        {
            // The start is disposed before the drive stops.
            start.Dispose();
            drive.Stop();
        }

        /// <summary>The folder holding data/Modules.xml: the test's folder or one of its parents (the repository).</summary>
        internal static string FindDataRoot()
        {
            // The search begins at the test assembly's base directory and climbs through parent
            // folders until it finds one holding data/Modules.xml.
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (folder != null && !File.Exists(Path.Combine(folder.FullName, "data", "Modules.xml")))
            {
                folder = folder.Parent;
            }
            // If no folder up to the root has the file, the test fails with a message naming where
            // the search began.
            Assert.True(folder != null, "data/Modules.xml not found above " + AppDomain.CurrentDomain.BaseDirectory);
            return folder.FullName;
        }

        /// <summary>
        /// Checks the condition every 50 ms. It returns true as soon as the condition holds,
        /// including on the first check, and false only once the deadline has passed with the
        /// condition still false.
        /// </summary>
        private static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        private DeviceBrick DriveDevice
        {
            // The start's drive, cast to DeviceBrick so its services can be queried.
            get { return (DeviceBrick)start.Drive; }
        }

        [Fact]
        public void Start_RegistersTheConnectServicesOnTheirOwners()
        {
            Assert.IsType<DeviceBrick>(start.SystemDevice.SubDevices["DEV#Drive"]);
            // The checks compare full type names, so they fail if a different implementation is
            // registered under the same id.
            Assert.Equal("RENLAVO.SysDev.System.GoOnlineService", start.SystemDevice.GetService("GoOnlineService").GetType().FullName);
            Assert.Equal("RENLAVO.SysDev.System.DisconnectService", start.SystemDevice.GetService("Disconnect").GetType().FullName);
            Assert.Equal("RENLAVO.SysDev.System.HeartBeatService", start.SystemDevice.GetService("DTSHeartBeat").GetType().FullName);
            // One id serves both levels.
            Assert.Equal("BriraTix.Connect.SynchronizeStatesProduct", start.SystemDevice.GetService("StatesSynchro").GetType().FullName);
            Assert.Equal("BelroRa.Connect.SynchronizeStatesDriveV1", DriveDevice.GetService("StatesSynchro").GetType().FullName);
            Assert.Equal("BriraTix.Connect.BeforeSynchro", start.SystemDevice.GetService("BeforeConnectedMode").GetType().FullName);
            Assert.Equal("BelroRa.Connect.BeforeSynchroDriveV1", DriveDevice.GetService("BeforeConnectedMode").GetType().FullName);
            Assert.Equal("BelroRa.Connect.AfterSynchroDriveV1", DriveDevice.GetService("AfterConnectedMode").GetType().FullName);
            Assert.Equal("BelroRa.Connect.GetSessionInfoServiceLauncher", DriveDevice.GetService("GetSessionInfoServiceManager").GetType().FullName);
            Assert.Contains("Connect", start.FunctionIds);
            Assert.Contains("Disconnect", start.FunctionIds);
            // Right after construction, nothing is connected.
            Assert.Equal(ConnexionStatus.Disconnected, start.ConnectionStatus);
        }

        [Fact]
        public void GoOnline_OpensASessionAndTheEnvironmentFollows()
        {
            Assert.True(start.GoOnline());

            Assert.Equal(ConnexionStatus.Connected, start.ConnectionStatus);
            Assert.True(start.IsSynchronized);
            IAttributePair pair = new IAttributePair(start);
            Assert.Equal("ONLINE", pair.ShortConnexion);
            Assert.Equal("YES", pair.ShortSynchronized);
            // Going online opens exactly one session on the drive.
            Assert.Equal(1, drive.SessionCount);
            Assert.True(start.SystemDevice.IsServiceRunning("StatesSynchro"));
            // Once online, Connect is disabled and Disconnect is enabled.
            Assert.False(start.IsFunctionEnabled("Connect"));
            Assert.True(start.IsFunctionEnabled("Disconnect"));
        }

        [Fact]
        public void StatesSynchro_CopiesTheDriveStatesIntoTheModels()
        {
            Assert.True(start.GoOnline());
            // Register 3240 is set to 4 on the drive; the test expects the synchronization to show
            // it as HMIS "RUN" within 5 s.
            drive.SetRegister(3240, 4);

            Assert.True(WaitFor(() => start.Drive.ParametersManager.GetAttribute(HmisPath).AsString() == "RUN", 5000),
                "HMIS stays " + start.Drive.ParametersManager.GetAttribute(HmisPath).AsString());
        }

        [Fact]
        public void HeartBeat_RunsWhileConnected_AndALostDriveTakesTheSystemOffline()
        {
            Assert.True(start.GoOnline());
            Assert.True(start.SystemDevice.IsServiceRunning("DTSHeartBeat"));
            object[] beat = start.ProtocolsManager.ExecuteCommunicationService("HeartBeat");
            Assert.NotNull(beat);   // the drive answered the heartbeat (an empty reply; null means no answer)

            // Stopping the drive is the only change; the start has to notice the loss by itself.
            drive.Stop();

            // Allows up to 15 s for the system to become unsynchronized and disconnected. The
            // heartbeat then has up to another 5 s to stop.
            Assert.True(WaitFor(() => !start.IsSynchronized && start.ConnectionStatus == ConnexionStatus.Disconnected, 15000),
                "state " + start.ConnectionStatus + ", synchronized " + start.IsSynchronized + " (a stopped drive must drop its open links)");
            Assert.True(WaitFor(() => !start.SystemDevice.IsServiceRunning("DTSHeartBeat"), 5000));
        }

        [Fact]
        public void SessionInfoLoop_RunsWhileConnected_AndStopsOnDisconnect()
        {
            const string allowModificationPath = "MDL#Environment|CFG#ApplicativeStates|ATB#AllowModification";
            // Environment attributes sit in the system device's extra data parameters manager.
            var environment = start.SystemDevice.ExtraDataParametersManager;
            Assert.True(start.GoOnline());
            Assert.True(DriveDevice.IsServiceRunning("GetSessionInfoService"));
            // It keeps running for the whole connected mode (one step every 2.5 s), until AfterConnectedMode ends its launcher.
            Thread.Sleep(3000);
            Assert.True(DriveDevice.IsServiceRunning("GetSessionInfoService"),
                "the session-info loop has stopped: its launcher's EndExecute must run only at EndSynchronousDeviceService (AfterConnectedMode), not at ExecuteSynchronousDeviceService");
            // The loop asks the drive for its sessions (GetSessionInfo over DTS); outside the editing mode modifications are then refused.
            Assert.True(WaitFor(() => !environment.GetAttribute(allowModificationPath).AsBoolean(), 5000));

            Assert.True(start.Disconnect());
            Assert.True(WaitFor(() => !DriveDevice.IsServiceRunning("GetSessionInfoService"), 5000));
            // After disconnect, modifications are allowed again.
            Assert.True(environment.GetAttribute(allowModificationPath).AsBoolean());
        }

        [Fact]
        public void Disconnect_ClosesTheSessionAndTheEnvironmentFollows()
        {
            Assert.True(start.GoOnline());

            Assert.True(start.Disconnect());

            Assert.Equal(ConnexionStatus.Disconnected, start.ConnectionStatus);
            Assert.False(start.IsSynchronized);
            IAttributePair pair = new IAttributePair(start);
            // Disconnected, the connection state reads "0" and synchronized reads "NO", against
            // "ONLINE" and "YES" when connected.
            Assert.Equal("0", pair.ShortConnexion);
            Assert.Equal("NO", pair.ShortSynchronized);
            Assert.Equal(0, drive.SessionCount);
            // The synchronization and heartbeat services stop in the background, so they are
            // awaited rather than asserted at once.
            Assert.True(WaitFor(() => !start.SystemDevice.IsServiceRunning("StatesSynchro") && !start.SystemDevice.IsServiceRunning("DTSHeartBeat"), 5000));
            // No communication protocol stays active after disconnect.
            Assert.Null(start.ProtocolsManager.GetActiveProtocol());
            Assert.True(start.IsFunctionEnabled("Connect"));
            Assert.False(start.IsFunctionEnabled("Disconnect"));
        }

        [Fact]
        public void GoOnline_WithTheDriveStopped_FailsAndStaysOffline()
        {
            // The drive is stopped before any connect attempt, so nothing answers on its port.
            drive.Stop();

            Assert.False(start.GoOnline());

            Assert.Equal(ConnexionStatus.Disconnected, start.ConnectionStatus);
            Assert.False(start.IsSynchronized);
            // The failure must be reported through the kernel's services manager as an error whose
            // message contains "does not answer".
            Assert.Contains(((ServicesManager)start.Kernel.ServicesManager).NotifiedErrors, e => e.Message.Contains("does not answer"));
            Assert.False(start.SystemDevice.IsServiceRunning("DTSHeartBeat"));
        }

        /// <summary>The states kept at the second path (CFG#ApplicativeStates) follow the first.</summary>
        private class IAttributePair
        {
            public IAttributePair(FortisDtmStart start)
            {
                // Both values are read once, in the constructor. A pair reflects the environment
                // at construction, so a new pair is built for each check.
                ShortConnexion = start.SystemDevice.ExtraDataParametersManager.GetAttribute(ShortConnexionPath).AsString();
                ShortSynchronized = start.SystemDevice.ExtraDataParametersManager.GetAttribute(ShortSynchronizedPath).AsString();
            }

            public string ShortConnexion { get; private set; }

            public string ShortSynchronized { get; private set; }
        }
    }
}
