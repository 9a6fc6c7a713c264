using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ArchitectureLayer.Services;
using CommonParameterTemplates;
using DD.FM.Architecture;
using DD.ProtMgr.Architecture;
using DriveSimulator;
using FortisDtmKernelPresenters;
using ParametersManager.Valorizations.Attributes;
using RENLAVO.SysDev.Architecture;
using Xunit;

namespace Tests.Online
{
    /// <summary>The online services of the system and the drive (issue 6) through the start, against the simulated drive.</summary>
    [Collection("Start")]
    public class OnlineJobTests : IDisposable
    {
        private readonly SimulatedDrive drive;
        private readonly FortisDtmStart start;
        private readonly List<string> dialogs = new List<string>();

        public OnlineJobTests()
        {
            string root = Tests.Start.StartJobTests.FindDataRoot();
            drive = new SimulatedDrive(Path.Combine(root, "data", "DriveSimulator", "Drive.xml"));
            drive.Start(0);
            start = new FortisDtmStart(root, drive.Port);
            FunctionsManagerBrick.ComplexDialogAnswer = (panel, data) => { dialogs.Add(panel); return new object[] { Answer }; };
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => { dialogs.Add(string.Join(" ", lines)); return DD.FM.MsgBt.OK; };
        }

        private int Answer { get; set; }

        public void Dispose()
        {
            FunctionsManagerBrick.ComplexDialogAnswer = null;
            FunctionsManagerBrick.MessageDialogAnswer = null;
            start.Dispose();
            drive.Stop();
        }

        internal static bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(8);
            while (!condition() && DateTime.UtcNow < end)
            {
                Thread.Sleep(50);
            }
            return condition();
        }

        private object[] Run(IDeviceBrick device, string serviceId, params object[] arguments)
        {
            return device.ExecuteSynchronousDeviceService(serviceId, arguments);
        }

        [Fact]
        public void MonitorParameters_ReadsTheSelectedGroupFromTheDrive()
        {
            Assert.True(start.GoOnline());
            start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#AdditionnalStates|CFG#MonitoringParamGrid|ATB#LastSelectedMoniteringParamGroup")
                .ChangeFrom(this, "Scope|GRP#Slow|GRP#SlowSupportedChannelParameters");
            drive.SetRegister(12004, 1234);

            Assert.Equal(true, Run(start.Drive, "MonitorParameterServiceLauncher")[0]);

            Assert.True(WaitFor(() => start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#SPD|ATB#Value").AsString() == "1234"));
            Assert.True(start.Drive.IsServiceRunning("MonitorParametersService"));
        }

        [Fact]
        public void PauseDtmServices_HoldsTheOnlineLoops_ContinueResumesThem()
        {
            Assert.True(start.GoOnline());
            Assert.True(WaitFor(() => start.Drive.IsServiceRunning("GetSessionInfoService")));

            List<string> paused = (List<string>)Run(start.SystemDevice, "PauseDtmServices")[0];

            Assert.Contains("GetSessionInfoService", paused);
            AsynchronousService session = (AsynchronousService)((DeviceBrick)start.Drive).GetService("GetSessionInfoService");
            Assert.True(session.IsPaused);
            Run(start.SystemDevice, "ContinueDtmServices", paused);
            Assert.False(session.IsPaused);
        }

        [Fact]
        public void CheckIsServiceAuthorized_Connect_ShowsTheDangerScreenUntilAccepted()
        {
            Answer = 2;
            Assert.Equal(ServiceResult.ServiceRejected, Run(start.SystemDevice, "CheckIsServiceAuthorized", "Connect")[1]);
            Answer = 1;
            Assert.Equal(ServiceResult.ServiceAccepted, Run(start.SystemDevice, "CheckIsServiceAuthorized", "Connect")[1]);
            Assert.Equal(ServiceResult.ServiceAccepted, Run(start.SystemDevice, "CheckIsServiceAuthorized", "Connect")[1]);
            Assert.Equal(2, dialogs.Count);
            Assert.Equal("SafetyPopup.FirstActivationDangerScreen", dialogs[0]);
        }

        [Fact]
        public void DtmTag_IsKeptInTheProject_AndProcessDataModifiedIsReadOnce()
        {
            Assert.Equal("true", Run(start.SystemDevice, "SetDtmTag", "Pump 7")[0]);
            Assert.Equal("Pump 7", Run(start.SystemDevice, "GetDtmTag")[0]);

            start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ProcessParameterModified").ChangeFrom(this, true);
            Assert.Equal("True", Run(start.SystemDevice, "IsProcessDataModified")[0]);
            Assert.Equal("False", Run(start.SystemDevice, "IsProcessDataModified")[0]);
        }
        [Fact]
        public void DataVisualizationService_LocatesTheDrive()
        {
            Assert.Equal(false, Run(start.SystemDevice, "DataVisualizationService")[0]);
            Assert.True(start.GoOnline());

            Assert.Equal(true, Run(start.SystemDevice, "DataVisualizationService")[0]);
            Assert.Equal(new[] { 0x0403 }, drive.ExecutedServices);
        }

        [Fact]
        public void CheckOperationAllowedDriveV1_RefusesASaveWhileTheMotorRuns()
        {
            Assert.True(start.GoOnline());
            Assert.Equal(true, Run(start.Drive, "CheckOperationAllowedDriveV1", "SaveRequest")[0]);

            drive.SetRegister(3206, 0x10);

            Assert.Equal(false, Run(start.Drive, "CheckOperationAllowedDriveV1", "SaveRequest")[0]);
        }

        [Fact]
        public void GetCurrentControlParameters_GivesTheEthernetSettingsOfTheProject()
        {
            string xml = (string)Run(start.Drive, "GetCurrentControlParameters")[0];

            Assert.Contains("127.0.0.1", xml);
            Assert.Equal(xml, start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters").AsString());
        }
        [Fact]
        public void DeviceConfigurationState_ComparesTheDriveCountersAndSignatureWithTheProject()
        {
            IAttribute dtmSynchronized = start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#value");
            Assert.True(start.GoOnline());

            Assert.True(WaitFor(() => dtmSynchronized.AsString() == "NOSYNC"), dtmSynchronized.AsString());
            ((DeviceConfigStateParameters)start.Drive.ParametersManager.GetElement("MDL#DeviceParameters|CFG#DeviceConfigStateManagement|PRM#DeviceConfigStatePrm")).ConfigSignature = "0A-0B";
            Assert.True(WaitFor(() => dtmSynchronized.AsString() == "SYNC"), dtmSynchronized.AsString());
        }
        [Fact]
        public void CheckOperationAllowed_ReadsTheDriveStatus_RunningMotorOrFaultRefuses()
        {
            Assert.True(start.GoOnline());
            Assert.Equal(true, Run(start.SystemDevice, "CheckOperationAllowed", "Download")[0]);

            drive.SetObject(257, new byte[] { 0, 0, 0, 0x04, 0, 0, 0, 0 });
            Assert.Equal(false, Run(start.SystemDevice, "CheckOperationAllowed", "Download")[0]);
            Assert.Equal(true, Run(start.SystemDevice, "CheckOperationAllowed", "Connect")[0]);

            drive.SetObject(257, new byte[] { 0, 0, 0, 0x20, 0, 0, 1, 0 });
            Assert.Equal(false, Run(start.SystemDevice, "CheckOperationAllowed", "Connect")[0]);
            Assert.Equal(new[] { "DriveInFaultAskToContinueDialogBox" }, dialogs);
            Answer = 1;
            Assert.Equal(true, Run(start.SystemDevice, "CheckOperationAllowed", "Connect")[0]);
        }
        [Fact]
        public void CheckForDrivePresence_TakesTheLinkDownWhenAnotherDriveAnswers()
        {
            drive.SetObject(1, System.Text.Encoding.ASCII.GetBytes("DRIVE-A"));
            Assert.True(start.GoOnline());
            Assert.True(start.SystemDevice.ExecuteAsynchronousDeviceService("CheckForDrivePresence", null, null));
            Thread.Sleep(300);
            Assert.False(start.SystemDevice.ProtocolsManager.IsInTimeout());

            drive.SetObject(1, System.Text.Encoding.ASCII.GetBytes("DRIVE-B"));

            Assert.True(WaitFor(() => !start.SystemDevice.IsServiceRunning("CheckForDrivePresence")));
            Assert.True(start.SystemDevice.ProtocolsManager.IsInTimeout());
        }
        [Fact]
        public void MasterSlaveArchitecture_ReadsItsGroupFromTheDrive()
        {
            Assert.True(start.GoOnline());
            drive.SetRegister(3022, 42);

            Assert.Equal(true, Run(start.Drive, "MasterSlaveArchitectureServiceLauncher")[0]);

            Assert.True(WaitFor(() => start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FRY|ATB#Value").AsString() == "42"));
        }
        [Fact]
        public void CheckDeviceStatusService_ReadsTheProtocolVersionAndProductType()
        {
            Assert.True(start.GoOnline());
            drive.SetRegister(2031, 5);
            drive.SetRegister(3009, 7);

            object[] status = Run(start.Drive, "CheckDeviceStatusService");

            Assert.Equal(new object[] { 5, 7, CommonDtmShared.PanelBuilder.DeviceStatusDrive.Default }, status);
        }

        /// <summary>Runs CheckPhysicalReference with the channel the frame hands before connecting (active protocol, no session).</summary>
        private object CheckReference(List<string> errors)
        {
            start.SystemDevice.Kernel.ServicesManager.ErrorNotified += (s, e) => errors.Add(e.Message);
            ProtocolsManagerBrick protocols = (ProtocolsManagerBrick)start.SystemDevice.ProtocolsManager;
            Assert.True(protocols.ActivateProtocol(protocols.Protocols[0].Id));
            return Run(start.SystemDevice, "CheckPhysicalReference", start.SystemDevice)[0];
        }

        [Fact]
        public void CheckPhysicalReference_ReportsADriveReferenceMissingFromTheReferenceList()
        {
            List<string> errors = new List<string>();
            Assert.Equal(true, CheckReference(errors));
            Assert.Empty(errors);

            drive.SetObject(1, System.Text.Encoding.ASCII.GetBytes("DRIVE-X"));

            Assert.Equal(true, Run(start.SystemDevice, "CheckPhysicalReference", start.SystemDevice)[0]);
            Assert.Equal(new[] { "REF_UNKNOWN DRIVE-X" }, errors);
            Assert.Equal("true", start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#DeviceStates|PRM#IsServiceSparepartManagement|ATB#value").AsString().ToLowerInvariant());
        }

        [Fact]
        public void CheckPhysicalReference_RefusesAnotherDriveTypeAndAnUnsupportedFirmwareTheUserDoesNotAccept()
        {
            List<string> errors = new List<string>();
            drive.SetObject(2, System.Text.Encoding.ASCII.GetBytes("0101"));
            Assert.Equal(false, CheckReference(errors));
            Assert.Equal(new[] { "UpwardCompatibility" }, dialogs);

            drive.SetObject(144, new byte[62]);
            Assert.Equal(false, Run(start.SystemDevice, "CheckPhysicalReference", start.SystemDevice)[0]);
        }
    }
}
