/*
 * Runs the run/stop zone of a control panel. It binds six device states and two commands by path,
 * turns their change events into enable, disable and pressed-state messages for the HMI, and
 * forwards HMI clicks as command writes. InitializePresenter must run first because it fills the
 * fields every handler reads, and ReleasePresenter removes the subscriptions it added. Several
 * handlers recompute run availability from the same inputs: local stop, fault, the drive's status
 * label and the connection. The stopClicked flag carries the user's last click from SetInfoIdValue
 * to the run-enabled handler.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ControlPanelBusinessPresenter.BaseZone;
using DeviceView.ControlPanel.BaseZone;
using DeviceView.ControlPanel.Common;
using UIMessagesLibrary.UISpecificMessages;

namespace ControlPanelBusinessPresenter.ATVZones
{
    internal class ATVRunZoneBusinessPresenter : ZoneBaseBusinessPresenter
    {
        /// <summary>
        /// These are the bound device states. Each stays null when its path does not resolve, and
        /// is then neither subscribed nor registered.
        /// </summary>
        private State isRuning;
        private State isConnected;
        private State runCommandEnabled;
        private State runAllowed;
        private State isInFault;
        private State localStopped;
        /// <summary>
        /// These are the bound run and stop commands. Their commandChanged events report the
        /// outcome of each write.
        /// </summary>
        private Command Run;
        private Command Stop;
        /// <summary>
        /// This is true after the HMI's last click was Stop and false after Run. It lets the
        /// run-enabled handler tell a user stop apart from any other drop of the run-enabled state.
        /// </summary>
        private bool stopClicked;

        /// <summary>
        /// These are the info ids shared with the HMI. Incoming ids select a write in
        /// SetInfoIdValue, and outgoing ones name the messages sent through SendInfoToHMI.
        /// </summary>
        private const string COMMAND_STOP = "COMMAND_STOP";
        private const string COMMAND_RUN = "COMMAND_RUN";
        private const string STATE_RUNNING = "STATE_RUNNING";
        private const string INITIALIZE = "INITIALIZE";
        private const string RUN_ENABLE = "RUN_ENABLE";
        private const string STOP_ENABLE = "STOP_ENABLE";
        private const string ENABLED_ZONE = "ENABLED_ZONE";
        private const string ALLOWED_ZONE = "ALLOWED_ZONE";
        private const string ZONE_BUTTON_PRESSED_STATE = "ZONE_BUTTON_PRESSED_STATE";
        private const string IS_IN_FAULT = "IS_IN_FAULT";
        /// <summary>
        /// Shows the local-stop screen when the local stop state becomes active.
        /// </summary>
        private readonly DisplaySafetyDialogBox displaySafetyDialogBox = new DisplaySafetyDialogBox();
        /// <summary>
        /// Returns false and does nothing for a null panelId. Otherwise it stores the id,
        /// initializes the base, binds states and commands, and registers them with the panel
        /// manager when one exists. It returns true even when no manager exists.
        /// </summary>
        public override bool InitializePresenter(string panelId)
        {
            var result = false;
            if (panelId != null)
            {
                this.panelId = panelId;
                result = true;

                base.InitializePresenter(panelId);
                var states = StatesPathToRegister();
                var commands = CommandsPathToRegister();

                if (_commandPanelManager != null)
                {
                    _commandPanelManager.RegisterZoneIdStates(states);
                    _commandPanelManager.RegisterServiceIdCommands(commands);
                }
            }
            return result;
        }

        /// <summary>
        /// Resolves each state by path, then subscribes its handler and adds it to the list only
        /// when it resolved, so the list may hold fewer than six entries. The handlers read
        /// isInFault and isConnected without null checks, so they rely on those paths resolving.
        /// </summary>
        protected override List<State> StatesPathToRegister()
        {
            var states = new List<State>();

            isRuning =
                RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state");
            if (isRuning != null)
            {
                isRuning.stateChanged += NotifyRuningStateChanged;
                states.Add(isRuning);
            }
            isConnected =
                RetreiveStateFromPath(
                    "MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            if (isConnected != null)
            {
                isConnected.stateChanged += NotifyConnectedStateChanged;             
                states.Add(isConnected);
            }
            runCommandEnabled =
                RetreiveStateFromPath(
                    "MDL#Environment|CFG#ATVCommandState|PRM#State_RunCommandEnabled|ATB#command.state");

            if (runCommandEnabled != null)
            {
                runCommandEnabled.stateChanged += NotifyRunEnabledRuningStateChanged;
                states.Add(runCommandEnabled);
            }
            runAllowed =
                RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_RunAllowed|ATB#command.state");
            if (runAllowed != null)
            {
                runAllowed.stateChanged += NotifyRunAllowedStateChanged;
                states.Add(runAllowed);
            }
            isInFault =
                RetreiveStateFromPath("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#InFault|ATB#value");
            if (isInFault != null)
            {
                isInFault.stateChanged += NotifyIsInFaultStateChanged;
                states.Add(isInFault);
            }
            localStopped =
                RetreiveStateFromPath(
                    "MDL#Environment|CFG#ATVCommandState|PRM#State_LocalStopActive|ATB#command.state");
            if (localStopped != null)
            {
                localStopped.stateChanged += NotifyLocalStoppedChanged;
                states.Add(localStopped);
            }
            return states;
        }

        /// <summary>
        /// Binds the run and stop commands and gives each the service id under which the panel
        /// manager registers it.
        /// </summary>
        protected override List<Command> CommandsPathToRegister()
        {
            var commands = new List<Command>();

            Run =
                RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Run|ATB#command.state");
            if (Run != null)
            {
                Run.commandChanged += NotifyWriteRunCommandSuccess;
                Run.ServiceId = "RunCommandService";
                commands.Add(Run);
            }
            Stop =
                RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Stop|ATB#command.state");
            if (Stop != null)
            {
                Stop.commandChanged += NotifyWriteStopCommandSuccess;
                Stop.ServiceId = "StopCommandService";
                commands.Add(Stop);
            }
            return commands;
        }

        /// <summary>
        /// Unsubscribes every handler added while binding states and commands, skipping fields left
        /// null. It always returns true.
        /// </summary>
        public override bool ReleasePresenter()
        {
            if (isRuning != null)
            {
                isRuning.stateChanged -= NotifyRuningStateChanged;
            }
            if (isConnected != null)
            {
                isConnected.stateChanged -= NotifyConnectedStateChanged;
            }
            if (Run != null)
            {
                Run.commandChanged -= NotifyWriteRunCommandSuccess;
            }
            if (Stop != null)
            {
                Stop.commandChanged -= NotifyWriteStopCommandSuccess;
            }
            if (runCommandEnabled != null)
            {
                runCommandEnabled.stateChanged -= NotifyRunEnabledRuningStateChanged;
            }
            if (runAllowed != null)
            {
                runAllowed.stateChanged -= NotifyRunAllowedStateChanged;
            }
            if (isInFault != null)
            {
                isInFault.stateChanged -= NotifyIsInFaultStateChanged;
            }
            if (localStopped != null)
            {
                localStopped.stateChanged -= NotifyLocalStoppedChanged;
            }

            return true;
        }
        /// <summary>
        /// Maps an HMI write to a device write. Unknown, null or empty ids write nothing, and a
        /// SetInfoRsp for the id is returned in every case.
        /// </summary>
        protected override KernelInterfaces.Techno.UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            var re = new SetInfoRsp(infoId);
            if (!string.IsNullOrEmpty(infoId))
            {
                switch (infoId)
                {
                    case COMMAND_STOP:
                        {
                            // This flag keeps the run-enabled handler from writing Command_Stop
                            // again when the run-enabled state drops after this click.
                            stopClicked = true;
                            WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Stop|ATB#command.state", newValue);
                            break;
                        }
                    case COMMAND_RUN:
                        {
                            stopClicked = false;
                            WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Run|ATB#command.state", newValue);
                            break;
                        }
                    case STATE_RUNNING:
                        {
                            WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state", newValue);
                            break;
                        }
                }
            }
            return re;
        }
        protected override KernelInterfaces.Techno.UiResponseMessage GetInfoIdValue(string infoId)
        {
            // IS_IN_FAULT answers with the inverted fault flag: Value is true when the device's
            // InFault value reads as not in fault.
            var re = new GetInfoRsp(panelId) { InfoId = infoId };
            if (!string.IsNullOrEmpty(infoId))
            {
                switch (infoId)
                {
                    case IS_IN_FAULT:
                        {
                            // The comparison is against bool.ToString(), so only the exact text
                            // "False" counts as not in fault. Any other text, for example "false",
                            // gives false.
                            re.Value = isInFault.value == false.ToString();
                            break;
                        }
                    default:
                        {
                            base.GetInfoIdValue(infoId);
                            break;
                        }
                }
            }
            return re;
        }

        /// <summary>
        /// When the local stop is active, the zone is reset, run is disabled and the local stop
        /// screen is shown. When it is inactive, run stays disabled in the NLP/NST state and is
        /// otherwise enabled.
        /// </summary>
        public void NotifyLocalStoppedChanged(object sender)
        {
            if (localStopped.value == true.ToString())
            {
                SendInfoToHMI(INITIALIZE);
                // RUN_ENABLE carries {run enabled, not in fault}, and here the second flag follows
                // the fault state.
                SendInfoToHMI(RUN_ENABLE, new object[] { false, isInFault.value == false.ToString() });

                displaySafetyDialogBox.DisplayLocalStopScreen(kernel);
                return;
            }
            if (IsDriveIsInNLPState())
            {
                // In the NLP/NST state the second flag is sent as true whatever the fault value
                // is.
                SendInfoToHMI(RUN_ENABLE, new object[] { false, true });
                return;
            }
            SendInfoToHMI(RUN_ENABLE, new object[] { true, isInFault.value == false.ToString() });
        }

        public void NotifyRunAllowedStateChanged(object sender)
        {
            // ALLOWED_ZONE is true only when the run-allowed value is exactly "True".
            SendInfoToHMI(ALLOWED_ZONE, runAllowed.value == true.ToString());
        }

        /// <summary>
        /// On a fault, the zone is reset and both buttons are disabled. When the fault clears, only
        /// RUN_ENABLE is sent, and it stays disabled in NLP/NST; STOP_ENABLE is not sent here.
        /// </summary>
        public void NotifyIsInFaultStateChanged(object sender)
        {
            if (isInFault.value == true.ToString())
            {
                SendInfoToHMI(INITIALIZE);
                // Both flags are false here, because isInFault is "True" in this branch.
                SendInfoToHMI(RUN_ENABLE, new object[] { false, isInFault.value == false.ToString() });
                SendInfoToHMI(STOP_ENABLE, new object[] { false, isInFault.value == false.ToString() });
                return;
            }
            if (IsDriveIsInNLPState())
            {
                SendInfoToHMI(RUN_ENABLE, new object[] { false, true });
                return;
            }
            SendInfoToHMI(RUN_ENABLE, new object[] { true, isInFault.value == false.ToString() });


        }

        public void NotifyRuningStateChanged(object sender)
        {
            // Mirrors the running state as the pressed state of the zone button.
            SendInfoToHMI(ZONE_BUTTON_PRESSED_STATE, isRuning.value == true.ToString());
        }

        /// <summary>
        /// A "True" value means the run command is active, so run is disabled and stop enabled.
        /// When the value drops while not in fault, stop is written unless the user clicked Stop,
        /// the buttons flip back, and State_Running is cleared. When it drops during a fault
        /// nothing is sent, so the fault handler's disabled buttons remain.
        /// </summary>
        public void NotifyRunEnabledRuningStateChanged(object sender)
        {
            if (runCommandEnabled.value == true.ToString())
            {
                SendInfoToHMI(RUN_ENABLE, new object[] { false, isInFault.value == false.ToString() });
                SendInfoToHMI(STOP_ENABLE, new object[] { true, isInFault.value == false.ToString() });
            }
            else
            {
                if (isInFault.value == false.ToString())
                {
                    if (!stopClicked)
                    {
                        // Example: after a Run click stopClicked is false, so the drop writes
                        // Command_Stop true. After a Stop click the flag is true and this write is
                        // skipped.
                        WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Stop|ATB#command.state", true);
                    }
                    if (IsDriveIsInNLPState())
                    {
                        SendInfoToHMI(RUN_ENABLE, new object[] { false, true });
                    }
                    else
                    {
                        SendInfoToHMI(RUN_ENABLE, new object[] { true, isInFault.value == false.ToString() });
                    }
                    SendInfoToHMI(STOP_ENABLE, new object[] { false, isInFault.value == false.ToString() });
                    // Clears the running state so it matches the stopped command.
                    WriteCommand_StateInExtraPM(
                        "MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state", false);
                }
            }
        }

        /// <summary>
        /// In NLP/NST, run is disabled first. ENABLED_ZONE is then sent in every case with the
        /// connection flag.
        /// </summary>
        public void NotifyConnectedStateChanged(object sender)
        {
            if (IsDriveIsInNLPState())
            {
                SendInfoToHMI(RUN_ENABLE, new object[] { false, true });
            }
            SendInfoToHMI(ENABLED_ZONE, isConnected.value == true.ToString());
        }

        /// <summary>
        /// When result[0] is true, the run write succeeded and State_Running is set to true. Any
        /// other result rebuilds both buttons from the current running value, so the HMI drops the
        /// clicked state of the failed write.
        /// </summary>
        public void NotifyWriteRunCommandSuccess(object sender, object[] result)
        {
            if (result != null && result[0] is bool && (bool)result[0])
            {
                WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state", true);
            }
            else
            {
                SendInfoToHMI(ZONE_BUTTON_PRESSED_STATE, isRuning.value == true.ToString());
                if (IsDriveIsInNLPState())
                {
                    SendInfoToHMI(RUN_ENABLE, new object[] { false, true });
                }
                else
                {
                    // Run is enabled only while not running, and stop only while running. For
                    // example, a running value of "True" gives run false and stop true.
                    SendInfoToHMI(RUN_ENABLE, new object[] { isRuning.value.ToString(CultureInfo.InvariantCulture) != true.ToString(), isInFault.value == false.ToString() });
                }
                SendInfoToHMI(STOP_ENABLE, new object[] { isRuning.value.ToString(CultureInfo.InvariantCulture) == true.ToString(), isInFault.value == false.ToString() });
            }
        }
        /// <summary>
        /// A successful stop write sends nothing. Only a failed or null result rebuilds the
        /// buttons, the same way the run failure path does.
        /// </summary>
        public void NotifyWriteStopCommandSuccess(object sender, object[] result)
        {
            if (result == null || !(result[0] is bool) || !((bool)result[0]))
            {
                SendInfoToHMI(ZONE_BUTTON_PRESSED_STATE, isRuning.value == true.ToString());
                if (IsDriveIsInNLPState())
                {
                    SendInfoToHMI(RUN_ENABLE, new object[] { false, true });
                }
                else
                {
                    SendInfoToHMI(RUN_ENABLE, new object[] { isRuning.value.ToString(CultureInfo.InvariantCulture) != true.ToString(), isInFault.value == false.ToString() });
                }
                SendInfoToHMI(STOP_ENABLE, new object[] { isRuning.value.ToString(CultureInfo.InvariantCulture) == true.ToString(), isInFault.value == false.ToString() });
             
            }
        }

        /// <summary>
        /// Reads the status label state again on each call. It returns true only when the label is
        /// "NLP" or "NST", compared case-insensitively, and the connection value is "True", so a
        /// disconnected drive always gives false.
        /// </summary>
        private bool IsDriveIsInNLPState()
        {
            var stateText = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_CurrentStatusLabel|ATB#command.label");

            if (String.Equals(stateText.attribute.AsString(), "NLP", StringComparison.InvariantCultureIgnoreCase) ||String.Equals(stateText.attribute.AsString(), "NST", StringComparison.InvariantCultureIgnoreCase) )
            {
                if (isConnected.value == true.ToString())
                {
                    return true;
                }
            }
            return false;
        }

    }
}
