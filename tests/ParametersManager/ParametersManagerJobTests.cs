/*
 * Checks the drive's parameters manager brick and the safety board's brick as the start loads them
 * against a simulated drive. The constructor records the lines of every message dialog into
 * messages and answers OK. It then starts the simulated drive and a FortisDtmStart pointed at
 * drive.Port. Dispose disposes the start, stops the drive and clears the static hook. Brick looks
 * the drive brick up by its element id on every use, so it always reflects the current start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DD.FM;
using DD.FM.Architecture;
using DriveSimulator;
using ElvoDor;
using FortisDtmKernelPresenters;
using FortisParametersManager;
using ParametersManager.Architecture;
using ParametersManager.Valorizations.Model;
using Xunit;

namespace Tests.Pm
{
    /// <summary>
    /// The drive's parameters manager through the start: FortisParametersManagerBrick (with CommonParameterTemplates/ElvoDor parameters, the FortisInterpreter
    /// whose integrity check refuses the stand-in engine, the ModelCopier behind its port) and the SafetyParametersManagerBrick.
    /// Namespace Tests.Pm: 'Tests.ParametersManager' would hide the ParametersManager.* namespaces from the other test folders.
    /// </summary>
    [Collection("Start")]
    public class ParametersManagerJobTests : IDisposable
    {
        /// <summary>
        /// Element id of the drive's parameter model brick, also the prefix its load messages would
        /// carry.
        /// </summary>
        private const string DrivePm = "FORTIS#DEV#Drive#DeviceModule.CD.ParameterModel";
        /// <summary>
        /// A new list for each test, since xUnit creates a new instance of the class per test.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        private readonly SimulatedDrive drive;
        private readonly FortisDtmStart start;

        public ParametersManagerJobTests()
        {
            FunctionsManagerBrick.MessageDialogAnswer = (configuration, lines) => { messages.AddRange(lines); return MsgBt.OK; };
            string root = Tests.Start.StartJobTests.FindDataRoot();
            drive = new SimulatedDrive(Path.Combine(root, "data", "DriveSimulator", "Drive.xml"));
            drive.Start(0);
            start = new FortisDtmStart(root, drive.Port);
        }

        public void Dispose()
        {
            start.Dispose();
            drive.Stop();
            FunctionsManagerBrick.MessageDialogAnswer = null;
        }

        private FortisParametersManagerBrick Brick
        {
            get { return start.Kernel.ElementsProvider.GetElement<FortisParametersManagerBrick>(DrivePm); }
        }

        [Fact]
        public void Start_LoadsTheDriveModelThroughTheDriveBrick_AfterTheEngineCheckRefuses()
        {
            // The drive brick raises no load message, even though a warning dialog does appear
            // below.
            Assert.DoesNotContain(start.LoadMessages, m => m.StartsWith(DrivePm));
            // parameterManagerPort is a field of the brick and is read directly.
            Assert.IsType<FortisParametersManagerPort>(Brick.parameterManagerPort);
            IModel model = Brick.GetModel("DeviceParameters");
            // The RAM configuration and the four stored configurations must all exist in the
            // model.
            foreach (string configuration in new[] { "RAM", "Conf0", "Conf1", "Conf2", "Conf3" })
            {
                Assert.NotNull(model.GetConfiguration(configuration));
            }
            // The engine's device library fails its MD5 check: the warning, then the brick goes on without it.
            Assert.Contains("Assembly is invalid.", messages);
            // FortisParametersManagerBrick gives the fault-context parameters (FaultContextParameter) their default texts.
            FaultContextParameter ep0 = (FaultContextParameter)model.GetElement("CFG#RAM|PRM#EP0");
            Assert.Equal("0000.0000.0000.0000", ep0.DisplayedVaue2ms);
        }

        [Fact]
        public void Port_SavesTheRamValuesIntoAConfiguration_AndRestoresThem()
        {
            FortisParametersManagerPort port = (FortisParametersManagerPort)Brick.parameterManagerPort;
            var value = port.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FTD|ATB#Value");
            // FTD is set to 7 in RAM, copied into Conf1Value, overwritten with 3 and restored.
            // Reading 7 shows that the restore took the copied value, not the current one.
            value.ChangeFrom(this, (ushort)7, true);
            port.CopyConfiguration("Conf1Value");
            Assert.Equal("7", port.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#FTD|ATB#Conf1Value").AsString());
            value.ChangeFrom(this, (ushort)3, true);
            port.RestoreConfiguration("Conf1Value");
            Assert.Equal("7", value.AsString());
        }

        [Fact]
        public void MultiConfState_IsOneOnlyWhileNoInputSwitchesTheConfigurations()
        {
            var state = (CommonParameterTemplates.DeviceConfigStateParameters)Brick.GetElement("MDL#DeviceParameters|CFG#DeviceConfigStateManagement|PRM#DeviceConfigStatePrm");
            var cnf1 = Brick.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#CNF1|ATB#Value");
            // ChangeFrom returning true shows the value was accepted; CNF1 = 129 gives
            // MultiConfState 2, and 0 brings it back to 1.
            Assert.True(cnf1.ChangeFrom(this, (ushort)129));
            Assert.Equal(2, state.MultiConfState);
            Assert.True(cnf1.ChangeFrom(this, (ushort)0));
            Assert.Equal(1, state.MultiConfState);
        }

        [Fact]
        public void SafetyBrick_CopiesTheSafetyModuleVersionOfTheTopology()
        {
            // The OB3 board brick exists, and O3SV in the drive's RAM equals OB3_SM_Version in
            // both the temporary and the current topology entries: 3 everywhere.
            Assert.NotNull(start.Kernel.ElementsProvider.GetElement<FortisSafetyParametersManagerBrick.SafetyParametersManagerBrick>("FORTIS#DEV#Drive$DEV#OB3#DeviceModule.CD.ParameterModel"));
            Assert.Equal("3", Brick.GetAttribute("MDL#DeviceParameters|CFG#RAM|PRM#O3SV|ATB#Value").AsString());
            var topology = start.SystemDevice.ParametersManager;
            Assert.Equal("3", topology.GetAttribute("MDL#Topology|CFG#OB3_Temp|PRM#OB3_Identification|ATB#OB3_SM_Version").AsString());
            Assert.Equal("3", topology.GetAttribute("MDL#Topology|CFG#System_Current|CFG#Drive_Current|CFG#OB3_Current|PRM#OB3_Identification|ATB#OB3_SM_Version").AsString());
        }
    }
}
