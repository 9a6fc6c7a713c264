/*
 * Runs the system and drive online services through the start fixture against the simulated drive,
 * whose registers and objects each test seeds before or after going online. The constructor points
 * both static dialog hooks at this instance. Complex dialogs record their panel id and answer with
 * Answer, and message dialogs record their joined lines and answer OK. Values produced by the
 * online loops arrive asynchronously, so asserts on them go through WaitFor. Run is the
 * synchronous service call on either the system or the drive brick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ArchitectureLayer.Services;
using CommonParameterTemplates;
using DD.FM.Architecture;
using DD.ProtMgr.Architecture;
using JaldeMex.SutBrick;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Configurations;
using RENLAVO.SysDev.Architecture;
using Xunit;

namespace Tests.Online
{
    /// <summary>The online services of the system and the drive through the start, against the simulated drive.</summary>
    [Collection("Start")]
    public class OnlineJobTests : Tests.Start.StartFixture
    {
        /// <summary>
        /// Panel ids and message lines in the order raised. Tests compare the whole sequence, so an
        /// extra dialog fails them.
        /// </summary>
        private readonly List<string> dialogs = new List<string>();

        public OnlineJobTests()
        {
            // Answer is read when each dialog is raised, not when the hook is set, so a test can
            // change it between calls (as the fault case does).
            FunctionsManagerBrick.ComplexDialogAnswer = (panel, data) => { dialogs.Add(panel); return new object[] { Answer }; };
            FunctionsManagerBrick.MessageDialogAnswer = (conf, lines) => { dialogs.Add(string.Join(" ", lines)); return DD.FM.MsgBt.OK; };
        }

        /// <summary>
        /// Answer defaults to 0 until a test assigns it.
        /// </summary>
        private int Answer { get; set; }

        /// <summary>
        /// Polls every 50 ms for up to 8 seconds, then evaluates the condition once more. A
        /// condition that turns true right at the deadline still passes, and a timeout returns
        /// false instead of throwing. It is internal static so AuthorisationDialogTests can reuse
        /// it.
        /// </summary>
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
        public void Monitoring_ReadsTheMonitoringListWhileOnline_AndStopsOnDisconnect()
        {
            Assert.True(start.GoOnline());
            // The monitoring list is expected to carry register 9630 into parameter THR. Setting
            // it to 77 should surface as "77".
            drive.SetRegister(9630, 77);

            Assert.True(WaitFor(() => start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#THR|ATB#Value").AsString() == "77"));
            Assert.True(start.Disconnect());
            // Disconnect only asks the monitoring service to stop, so its end is awaited.
            Assert.True(WaitFor(() => !start.SystemDevice.IsServiceRunning("Monitoring")));
        }

        [Fact]
        public void DiagnosticService_DecodesTheDrivesNetworkDiagnostics()
        {
            byte[] record = new byte[56];
            new byte[] { 127, 0, 0, 9 }.CopyTo(record, 9);
            record[36] = 5;
            record[42] = 3;
            drive.SetObject(200, record);
            Assert.True(start.GoOnline());

            // The launcher only reports true at element 0, while the decoded values are written
            // later, hence the wait on the IP address.
            Assert.Equal(true, Run(start.Drive, "DiagnosticServiceLauncher")[0]);

            IConfiguration data = start.Drive.ParametersManager.GetModel("DeviceParameters").GetConfiguration("DiagBasicNetworkData");
            Assert.True(WaitFor(() => data.GetParameter("DiagIpAddress").GetAttributeValue("Value") == "127.0.0.9"));
            Assert.Equal("5", data.GetParameter("DiagEtherRecOk").GetAttributeValue("Value"));
            Assert.Equal("3", data.GetParameter("OpenClientCon").GetAttributeValue("Value"));
        }

        [Fact]
        public void UsageCounters_CountOnlyWithTheImprovementProgramOptIn()
        {
            // Reaches the counters held by DtmSutService so their statistics can be read directly.
            SutConnect counters = ((RENLAVO.SysDev.System.DtmSutService)start.SystemDevice.GetService("DtmSutService")).SutConnect;
            try
            {
                // The opt-in flag is static and shared by every test. The finally block always
                // sets it back to false so later tests don't count.
                ImprovementProgramWatcher.IsSutUploadAllowed = true;
                Assert.True(start.GoOnline());
                // With the opt-in, connecting over Modbus TCP raises ModbusTCPCounter to exactly
                // 1.
                Assert.True(WaitFor(() => counters.GetStatistics().Any(c => c.Name == "ModbusTCPCounter" && c.Count == 1)));

                // Withdrawing the opt-in must stop the service. An explicit launch for
                // ModbusTCPCounter is still accepted, yet after 300 ms the count must remain 1.
                ImprovementProgramWatcher.IsSutUploadAllowed = false;
                Assert.True(WaitFor(() => !start.SystemDevice.IsServiceRunning("DtmSutService")));
                Assert.True(start.SystemDevice.ExecuteAsynchronousDeviceService("DtmSutService", null, "ModbusTCPCounter"));
                Thread.Sleep(300);
                Assert.Equal(1, counters.GetStatistics().Single(c => c.Name == "ModbusTCPCounter").Count);
            }
            finally
            {
                ImprovementProgramWatcher.IsSutUploadAllowed = false;
            }
        }

        [Fact]
        public void PauseDtmServices_HoldsTheOnlineLoops_ContinueResumesThem()
        {
            Assert.True(start.GoOnline());
            Assert.True(WaitFor(() => start.Drive.IsServiceRunning("GetSessionInfoService")));

            // Element 0 is the list of ids that were paused. Handing that same list back to
            // ContinueDtmServices resumes exactly those services.
            List<string> paused = (List<string>)Run(start.SystemDevice, "PauseDtmServices")[0];

            Assert.Contains("GetSessionInfoService", paused);
            // The cast to DeviceBrick gives access to GetService and the concrete
            // AsynchronousService, whose IsPaused flag is checked.
            AsynchronousService session = (AsynchronousService)((DeviceBrick)start.Drive).GetService("GetSessionInfoService");
            Assert.True(session.IsPaused);
            Run(start.SystemDevice, "ContinueDtmServices", paused);
            Assert.False(session.IsPaused);
        }

        [Fact]
        public void CheckIsServiceAuthorized_Disconnect_IsRefusedOnlineWhileTheControlPanelIsActive()
        {
            Assert.True(start.GoOnline());
            IAttribute controlActive = start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            // While the control-panel command state is true, Disconnect is ServiceRejected.
            // Setting it back to false makes it ServiceAccepted.
            controlActive.ChangeFrom(this, true);
            Assert.Equal(ServiceResult.ServiceRejected, Run(start.SystemDevice, "CheckIsServiceAuthorized", "Disconnect")[1]);
            controlActive.ChangeFrom(this, false);
            Assert.Equal(ServiceResult.ServiceAccepted, Run(start.SystemDevice, "CheckIsServiceAuthorized", "Disconnect")[1]);
        }

        [Fact]
        public void DtmTag_IsKeptInTheProject_AndProcessDataModifiedIsReadOnce()
        {
            // SetDtmTag answers with the string "true" rather than a bool, and GetDtmTag returns
            // the stored tag.
            Assert.Equal("true", Run(start.SystemDevice, "SetDtmTag", "Pump 7")[0]);
            Assert.Equal("Pump 7", Run(start.SystemDevice, "GetDtmTag")[0]);

            // IsProcessDataModified reports the flag and clears it. The first call gives "True"
            // and the second "False".
            start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ProcessParameterModified").ChangeFrom(this, true);
            Assert.Equal("True", Run(start.SystemDevice, "IsProcessDataModified")[0]);
            Assert.Equal("False", Run(start.SystemDevice, "IsProcessDataModified")[0]);
        }
        [Fact]
        public void ProcessChannels_AreBuiltFromTheScannedAddresses_AndTheRpiIsSet()
        {
            // The system's Modbus TCP channel XML must have its root element. The drive's list
            // must map input_0 to CMD and output_1 to SPD.
            Assert.Contains("<ModbusTCPChannels", (string)Run(start.SystemDevice, "GetModbusTCPChannels")[0]);
            string modbus = (string)Run(start.Drive, "GetModbusTCPChannels")[0];
            Assert.Contains("id=\"input_0\" tag=\"CMD\"", modbus);
            Assert.Contains("id=\"output_1\" tag=\"SPD\"", modbus);

            // The string array is cast to object so it travels as one argument rather than filling
            // the params array.
            Assert.Equal("true", Run(start.Drive, "SetEtherNetIPChannelsData", (object)new[] { "20000", "30000" })[0]);

            Tools.EIP.CIPConnection connection = ((Tools.EIP.EtherNetProcessChannelInfo)Run(start.Drive, "GetEtherNetIPChannels")[0]).CurrentConnection;
            // The two values are expected to come back divided by 1000 as RPIs. 20000 gives 20 for
            // originator-to-target and 30000 gives 30 for target-to-originator.
            Assert.Equal(20, connection.Originator2TargetParameters.rpi);
            Assert.Equal(30, connection.Target2OriginatorParameters.rpi);
            Assert.Equal(new[] { "ETA", "SPD" }, connection.Originator2TargetParameters.AssemblyMembers.Select(m => m.Code));
        }

        [Fact]
        public void DataVisualizationService_LocatesTheDrive()
        {
            // Offline the service returns false. Online it returns true and the simulated drive
            // logs exactly one executed service, 0x0403.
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

            // After register 3206 is set to 0x10, the same SaveRequest check must return false.
            drive.SetRegister(3206, 0x10);

            Assert.Equal(false, Run(start.Drive, "CheckOperationAllowedDriveV1", "SaveRequest")[0]);
        }

        [Fact]
        public void GetCurrentControlParameters_GivesTheEthernetSettingsOfTheProject()
        {
            // Runs without going online, and the XML must include the project address 127.0.0.1.
            // The service also stores its result in the ControlParameters attribute, which must
            // equal it exactly.
            string xml = (string)Run(start.Drive, "GetCurrentControlParameters")[0];

            Assert.Contains("127.0.0.1", xml);
            Assert.Equal(xml, start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#ControlParameters").AsString());
            // With an Ethernet option board the board's own mode (IM10) is read.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#O1CT|ATB#Value").ChangeFromString(this, "ADV");
            // IM10 is set as a short to match the attribute's value type. With O1CT at "ADV" and
            // IM10 at 1, DHCPEnabled is reported as locked and true.
            start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#IM10|ATB#Value").ChangeFrom(this, (short)1);
            Assert.Contains("id='DHCPEnabled' lockedForChanges='true' value='true'", (string)Run(start.Drive, "GetCurrentControlParameters")[0]);
        }
        [Fact]
        public void ControlParameters_SetByTheFrame_AreGivenBackWithTheProjectTopology()
        {
            // Sets the drive reference in the temporary topology, and GetControlParameters must
            // give it back.
            start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Temp|CFG#Drive_Temp|PRM#Drive_Identification|ATB#Drive_Reference").ChangeFromString(this, "DRIVE-A");
            string set = "<CetControlParameters><ParameterGroup id='EthernetParameters'><Parameter id='IPAddress' value='127.0.0.2'/><Parameter id='GatewayAddress' value='127.0.0.1'/>"
                + "<Parameter id='Subnet' value='255.0.0.0'/><Parameter id='DHCPEnabled' value='true'/><Parameter id='DeviceName' value='PUMP1'/></ParameterGroup></CetControlParameters>";

            // SetCurrentControlParameters takes the frame's XML and returns true.
            Assert.Equal(true, Run(start.Drive, "SetCurrentControlParameters", set)[0]);

            string xml = (string)Run(start.SystemDevice, "GetControlParameters")[0];
            // GetControlParameters on the system writes attributes with double quotes.
            // GetCurrentControlParameters on the drive uses single quotes, and the asserts match
            // each form.
            Assert.Contains("id=\"IPAddress\" lockedForChanges=\"true\" value=\"127.0.0.2\"", xml);
            Assert.Contains("id=\"Subnet\" lockedForChanges=\"true\" value=\"255.0.0.0\"", xml);
            Assert.Contains("id=\"GatewayAddress\" lockedForChanges=\"true\" value=\"127.0.0.1\"", xml);
            Assert.Contains("id=\"DHCPEnabled\" lockedForChanges=\"true\" value=\"true\"", xml);
            Assert.Contains("id=\"Drive_Reference\" lockedForChanges=\"true\" value=\"DRIVE-A\"", xml);
            Assert.Contains("id='DeviceName' lockedForChanges='true' value='PUMP1'", (string)Run(start.Drive, "GetCurrentControlParameters")[0]);
        }
        [Fact]
        public void DeviceConfigurationState_ComparesTheDriveCountersAndSignatureWithTheProject()
        {
            // DtmSynchronized holds "SYNC" or "NOSYNC" and is recomputed by an online loop. Each
            // change is therefore awaited, with the current value as the failure message.
            IAttribute dtmSynchronized = start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|PRM#DtmSynchronized|ATB#value");
            Assert.True(start.GoOnline());

            // Right after connecting the test expects NOSYNC. Giving the drive configuration
            // signature "0A-0B" must turn it to SYNC.
            Assert.True(WaitFor(() => dtmSynchronized.AsString() == "NOSYNC"), dtmSynchronized.AsString());
            ((DeviceConfigStateParameters)start.Drive.ParametersManager.GetElement("MDL#DeviceParameters|CFG#DeviceConfigStateManagement|PRM#DeviceConfigStatePrm")).ConfigSignature = "0A-0B";
            Assert.True(WaitFor(() => dtmSynchronized.AsString() == "SYNC"), dtmSynchronized.AsString());
            // A differing Ethernet signature forces NOSYNC even though the configuration signatures agree.
            start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#States|CFG#ApplicativeStates|ATB#IsEthSignatureDifferent").ChangeFrom(this, true, true);
            Assert.True(WaitFor(() => dtmSynchronized.AsString() == "NOSYNC"), dtmSynchronized.AsString());
        }
        [Fact]
        public void CheckOperationAllowed_ReadsTheDriveStatus_RunningMotorOrFaultRefuses()
        {
            Assert.True(start.GoOnline());
            // Object 257 is the 8-byte drive status. All zeros lets a Download through.
            Assert.Equal(true, Run(start.SystemDevice, "CheckOperationAllowed", "Download")[0]);

            // With byte 3 at 0x04, Download is refused but Connect is still allowed.
            drive.SetObject(257, new byte[] { 0, 0, 0, 0x04, 0, 0, 0, 0 });
            Assert.Equal(false, Run(start.SystemDevice, "CheckOperationAllowed", "Download")[0]);
            Assert.Equal(true, Run(start.SystemDevice, "CheckOperationAllowed", "Connect")[0]);

            // With byte 3 at 0x20 and byte 6 at 1, Connect is refused after
            // DriveInFaultAskToContinueDialogBox is answered with the default 0. Answering 1 lets
            // it go ahead.
            drive.SetObject(257, new byte[] { 0, 0, 0, 0x20, 0, 0, 1, 0 });
            Assert.Equal(false, Run(start.SystemDevice, "CheckOperationAllowed", "Connect")[0]);
            Assert.Equal(new[] { "DriveInFaultAskToContinueDialogBox" }, dialogs);
            Answer = 1;
            Assert.Equal(true, Run(start.SystemDevice, "CheckOperationAllowed", "Connect")[0]);
        }
        [Fact]
        public void CheckForDrivePresence_TakesTheLinkDownWhenAnotherDriveAnswers()
        {
            // Object 1 holds the reference the drive reports. The presence check is launched with
            // no owner and, after 300 ms, must leave the link out of timeout.
            drive.SetObject(1, System.Text.Encoding.ASCII.GetBytes("DRIVE-A"));
            Assert.True(start.GoOnline());
            Assert.True(start.SystemDevice.ExecuteAsynchronousDeviceService("CheckForDrivePresence", null, null));
            Thread.Sleep(300);
            Assert.False(start.SystemDevice.ProtocolsManager.IsInTimeout());

            // Once the drive answers with another reference, the check ends itself and puts the
            // protocols manager into timeout.
            drive.SetObject(1, System.Text.Encoding.ASCII.GetBytes("DRIVE-B"));

            Assert.True(WaitFor(() => !start.SystemDevice.IsServiceRunning("CheckForDrivePresence")));
            Assert.True(start.SystemDevice.ProtocolsManager.IsInTimeout());
        }
        [Fact]
        public void CheckDeviceStatusService_ReadsTheProtocolVersionAndProductType()
        {
            Assert.True(start.GoOnline());
            // Register 2031 set to 5 and register 3009 set to 7 come back as the first two
            // results, followed by the Default device status.
            drive.SetRegister(2031, 5);
            drive.SetRegister(3009, 7);

            object[] status = Run(start.Drive, "CheckDeviceStatusService");

            Assert.Equal(new object[] { 5, 7, CommonDtmShared.PanelBuilder.DeviceStatusDrive.Default }, status);
        }

        /// <summary>Runs CheckPhysicalReference with the channel the frame hands before connecting (active protocol, no session).</summary>
        private object CheckReference(List<string> errors)
        {
            // The error handler stays attached for the rest of the test, so later direct calls to
            // CheckPhysicalReference also fill errors. The first protocol is activated without
            // opening a session, and the system device is passed as the service's argument.
            start.SystemDevice.Kernel.ServicesManager.ErrorNotified += (s, e) => errors.Add(e.Message);
            ProtocolsManagerBrick protocols = (ProtocolsManagerBrick)start.SystemDevice.ProtocolsManager;
            Assert.True(protocols.ActivateProtocol(protocols.Protocols[0].Id));
            return Run(start.SystemDevice, "CheckPhysicalReference", start.SystemDevice)[0];
        }

        [Fact]
        public void CheckPhysicalReference_ReportsADriveReferenceMissingFromTheReferenceList()
        {
            List<string> errors = new List<string>();
            // With the default drive the reference is accepted and no error is notified.
            Assert.Equal(true, CheckReference(errors));
            Assert.Empty(errors);

            // For an unknown reference DRIVE-X the check still returns true. It notifies
            // "REF_UNKNOWN DRIVE-X" and sets IsServiceSparepartManagement.
            drive.SetObject(1, System.Text.Encoding.ASCII.GetBytes("DRIVE-X"));

            Assert.Equal(true, Run(start.SystemDevice, "CheckPhysicalReference", start.SystemDevice)[0]);
            Assert.Equal(new[] { "REF_UNKNOWN DRIVE-X" }, errors);
            Assert.Equal("true", start.SystemDevice.ExtraDataParametersManager.GetAttribute("MDL#Environment|CFG#DeviceStates|PRM#IsServiceSparepartManagement|ATB#value").AsString().ToLowerInvariant());
        }

        /// <summary>
        /// Builds the 62-byte compatibility record served as object 144. Its ASCII text starts at
        /// byte 0 and byte 31 carries the slot A code.
        /// </summary>
        private static byte[] OptionBoardCompatibility(byte slotA)
        {
            byte[] compatibility = new byte[62];
            System.Text.Encoding.ASCII.GetBytes("ATV9").CopyTo(compatibility, 0);
            compatibility[29] = 10; // PWT: a Standard drive, as the project
            compatibility[31] = slotA;
            return compatibility;
        }

        [Fact]
        public void GoOnline_ToALockedDriveInAdvancedMode_AsksTheConnectPasswordAndStaysOfflineWhenCancelled()
        {
            // The object 129 record, together with Advanced mode, is the case the test name calls
            // a locked drive. Answer is set to Cancel for the password dialog.
            drive.SetObject(129, new byte[] { 0, 0, 0, 0, 0, 0, 0, 2, 0, 1, 0, 0 });
            start.Kernel.DtmMode = KernelInterfaces.Architecture.DtmMode.Advanced;
            Answer = (int)CommonDtmShared.CommonEnums.DialogBoxResult.eCancel;

            // Cancelling the password keeps GoOnline false, and only the password dialog must have
            // been raised.
            Assert.False(start.GoOnline());

            Assert.Equal(new[] { "EnterPasswordVariantDialogBox" }, dialogs);
        }

        [Fact]
        public void GoOnline_WithOtherOptionBoardsThanTheProject_OffersTheDriveTopologyAndStaysOfflineWhenRefused()
        {
            // Slot A 20 is set both in the compatibility record and at byte 1 of object 138. It
            // differs from the project, whose O1CT is "NO".
            drive.SetObject(144, OptionBoardCompatibility(20));
            drive.SetObject(138, new byte[] { 0, 20 });
            object[] shown = null;
            // Captures the dialog data and answers 2, which refuses the drive topology. Element 1
            // of that data is the drive's TopologyInfo.
            FunctionsManagerBrick.ComplexDialogAnswer = (panel, data) => { dialogs.Add(panel); shown = data; return new object[] { 2, null }; };

            Assert.False(start.GoOnline());

            Assert.Equal(new[] { "ModifyTopologyMismatch" }, dialogs);
            // The refused drive topology leaves O1CT at the project's "NO", and no protocol stays
            // active.
            Assert.Equal("NO", start.Drive.ParametersManager.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#O1CT|ATB#Value").AsString());
            Assert.Equal("20", ((BriraTix.Identification.TopologyInfo)shown[1]).SlotA);
            Assert.Null(start.ProtocolsManager.GetActiveProtocol());
        }

        [Fact]
        public void GoOnline_WithOtherOptionBoardsThanTheProject_TakesTheDriveTopologyWhenAccepted()
        {
            drive.SetObject(144, OptionBoardCompatibility(20));
            drive.SetObject(138, new byte[] { 0, 20 });
            // Answering 1 accepts the drive topology. A safety dialog follows, GoOnline succeeds
            // and the current topology takes slot A "20".
            FunctionsManagerBrick.ComplexDialogAnswer = (panel, data) => { dialogs.Add(panel); return new object[] { 1, null }; };

            Assert.True(start.GoOnline());

            Assert.Equal(new[] { "ModifyTopologyMismatch", "ModifyTopologySafetyDialogBox" }, dialogs);
            Assert.Equal("20", start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_O1CT").AsString());
        }

        [Fact]
        public void GoOnline_WithACanOpenBoardInSlotA_ShowsItsFieldbusAndAddress()
        {
            drive.SetObject(144, OptionBoardCompatibility(17));
            byte[] board = new byte[30];
            board[1] = 17; board[4] = 0x12; board[5] = 0x05;  // BriraTix: 17 = CANopen SUB-D9, version at byte 4, serial at byte 10
            System.Text.Encoding.ASCII.GetBytes("SN0123456789AB").CopyTo(board, 10);
            drive.SetObject(138, board);
            drive.SetRegister(6051, 5);                 // its address (ADCO), read before a session is open
            // This hook accepts without recording, since only the resulting topology is checked.
            FunctionsManagerBrick.ComplexDialogAnswer = (panel, data) => new object[] { 1, null };

            Assert.True(start.GoOnline());

            // Element 4 of the read topology structure is expected to be the slot A board, and its
            // field bus must read "CanOpen".
            Assert.Equal("CanOpen", new FortisDtmKernelPresenters.Helpers.ReadTopology(start.Kernel).GetStructure()[4].FieldBus);
            Assert.Equal("CanOpen", start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Fieldbus")?.AsString());
            Assert.Equal("5", start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Fieldbus Address")?.AsString());
            // What the information panel (FortisInformationBusinessPresenter) links for slot A.
            Assert.Equal("V1.2IE05 SN0123456789AB", start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Info.Version")?.AsString()
                + " " + start.SystemDevice.ParametersManager.GetAttribute("MDL#Topology|CFG#Drive_Current|PRM#Drive_Identification|ATB#Drive_Option Board 1 Info.SerialNumber")?.AsString());
        }

        /// <summary>
        /// Each case must make CheckPhysicalReference return false.
        /// </summary>
        [Fact]
        public void CheckPhysicalReference_RefusesAnotherDriveTypeAndAnUnsupportedFirmwareTheUserDoesNotAccept()
        {
            List<string> errors = new List<string>();
            // When object 2 reports "0101", the UpwardCompatibility dialog is raised. It is
            // answered with the default 0, and the reference is refused.
            drive.SetObject(2, System.Text.Encoding.ASCII.GetBytes("0101"));
            Assert.Equal(false, CheckReference(errors));
            Assert.Equal(new[] { "UpwardCompatibility" }, dialogs);

            // An all-zero compatibility record must also make the check return false.
            drive.SetObject(144, new byte[62]);
            Assert.Equal(false, Run(start.SystemDevice, "CheckPhysicalReference", start.SystemDevice)[0]);
        }
    }
}
