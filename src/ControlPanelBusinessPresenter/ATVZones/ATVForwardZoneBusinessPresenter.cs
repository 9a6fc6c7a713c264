/*
 * Drives a forward/reverse zone of the HMI panel from three model states and two commands.
 * Initialization resolves the forwarding, connected and forward-allowed states and both commands
 * by path, subscribes handlers and registers them with the command panel manager. The HMI asks for
 * a direction with COMMAND_FORWARD or COMMAND_REVERSE through SetInfoIdValue, which writes the
 * matching command path. When a command reports back, its handler writes the new direction into
 * State_ForwardState on success or resends the current one otherwise, and then re-enables the
 * zone. Each state change is pushed to the HMI as a boolean under its own info id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceView.ControlPanel.Common;
using ControlPanelBusinessPresenter.BaseZone;
using KernelInterfaces.Techno;
using UIMessagesLibrary.UISpecificMessages;

namespace ControlPanelBusinessPresenter.ATVZones
{
    public class ATVForwardZoneBusinessPresenter : ZoneBaseBusinessPresenter
    {
        // States
        State isForwarding;
        State isConnected;
        State forwardAllowed;

        Command forward;
        Command reverse;

        /// <summary>
        /// Ids sent to the HMI: ALLOWED_ZONE carries forwardAllowed, UPDATE_ZONE_BUTTONS carries
        /// isForwarding, UPDATE_ZONE_STATE carries isConnected, and ENABLED_ZONE is sent as true
        /// after every command result.
        /// </summary>
        private const string ALLOWED_ZONE = "ALLOWED_ZONE";
        private const string ENABLED_ZONE = "ENABLED_ZONE";
        private const string UPDATE_ZONE_BUTTONS = "UPDATE_ZONE_BUTTONS";
        private const string UPDATE_ZONE_STATE = "UPDATE_ZONE_STATE";
        /// <summary>
        /// Ids the HMI uses to request a command through SetInfoIdValue; here they are short names,
        /// not the model paths used as ids in the other zones.
        /// </summary>
        private const string COMMAND_FORWARD = "COMMAND_FORWARD";
        private const string COMMAND_REVERSE = "COMMAND_REVERSE";

        protected override List<State> StatesPathToRegister()
        {
            List<State> state = new List<State>();

            // Each state is optional: an unresolved path leaves the field null and the state
            // unsubscribed and unregistered, and the handlers below read their own field without a
            // null check.
            isForwarding = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_ForwardState|ATB#command.state");
            if (isForwarding != null)
            {
                isForwarding.stateChanged += new ZoneStateValueChangedHandler(NotifyForwardingStateChanged);
                state.Add(isForwarding);
            }

            isConnected = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            if (isConnected != null)
            {
                isConnected.stateChanged += new ZoneStateValueChangedHandler(NotifyConnectedStateChanged);
                state.Add(isConnected);
            }

            forwardAllowed = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_ForwardAllowed|ATB#command.state");
            if (forwardAllowed != null)
            {
                forwardAllowed.stateChanged += new ZoneStateValueChangedHandler(NotifyForwardAllowedStateChanged);
                state.Add(forwardAllowed);
            }

            return state;
        }

        protected override List<Command> CommandsPathToRegister()
        {
            List<Command> commands = new List<Command>();

            // SetInfoIdValue writes to these same two paths, and the results come back through the
            // handlers attached here.
            forward = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Forward|ATB#command.state");
            if (forward != null)
            {
                forward.commandChanged += new ZoneCommandValueChangedHandler(NotifyWriteForwardCommandSuccess);
                forward.ServiceId = "ForwardCommandService"; // To use command by service name
                commands.Add(forward);
            }

            reverse = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Reverse|ATB#command.state");
            if (reverse != null)
            {
                reverse.commandChanged += new ZoneCommandValueChangedHandler(NotifyWriteReverseCommandSuccess);
                reverse.ServiceId = "ReverseCommandService"; // To use command by service name
                commands.Add(reverse);
            }

            return commands;
        }

        /// <summary>

        /// InitializePresenter method to init zone

        /// zone registration to the CommandPanelManager

        /// Register services which must be reveived from HMI

        /// </summary>

        public override bool InitializePresenter(string panelId)
        {
            bool initcorrect = false;
            // A null id returns false with nothing resolved, subscribed or registered.
            if (panelId != null)
            {
                //enregistre l'id du panel
                this.panelId = panelId;
                initcorrect = true;
                base.InitializePresenter(panelId);

                List<State> states = StatesPathToRegister();
                List<Command> commands = CommandsPathToRegister();
                // If base initialization left no manager, the states and commands are still
                // subscribed but not registered.
                if (_commandPanelManager != null)
                {
                    _commandPanelManager.RegisterZoneIdStates(states);
                    _commandPanelManager.RegisterServiceIdCommands(commands);
                }
            }
            return initcorrect;
        }

        /// <summary>
        /// Detaches all five handlers attached during initialization, state and command ones alike,
        /// and reports true; a null field is skipped.
        /// </summary>
        public override bool ReleasePresenter()
        {
            // A new delegate with the same target and method compares equal, so -= removes the one
            // added in StatesPathToRegister.
            if (isForwarding != null)
            {
                isForwarding.stateChanged -= new ZoneStateValueChangedHandler(NotifyForwardingStateChanged);
            }
            if (isConnected != null)
            {
                isConnected.stateChanged -= new ZoneStateValueChangedHandler(NotifyConnectedStateChanged);
            }
            if (forward != null)
            {
                forward.commandChanged -= new ZoneCommandValueChangedHandler(NotifyWriteForwardCommandSuccess);
            }
            if (reverse != null)
            {
                reverse.commandChanged -= new ZoneCommandValueChangedHandler(NotifyWriteReverseCommandSuccess);
            }
            if (forwardAllowed != null)
            {
                forwardAllowed.stateChanged -= new ZoneStateValueChangedHandler(NotifyForwardAllowedStateChanged);
            }
            return true;
        }

        protected override UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            SetInfoRsp retVal = new SetInfoRsp(infoId);
            if (!string.IsNullOrEmpty(infoId))
            {
                // Any other id, like an empty or null one, returns the response as constructed,
                // carrying only the id.
                switch (infoId)
                {
                    case COMMAND_FORWARD:
                        // Forward command
                        WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Forward|ATB#command.state", newValue);
                        break;
                    case COMMAND_REVERSE:
                        //Reverse command
                        WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Reverse|ATB#command.state", newValue);
                        break;

                }
                
            }
            return retVal;
        }

        #region Notify HMI

        /// <summary>
        /// True only when the model string equals "True" exactly; any other text or null sends
        /// false.
        /// </summary>
        public void NotifyForwardAllowedStateChanged(Object sender)
        {
            // sends the info   
            SendInfoToHMI(ALLOWED_ZONE, forwardAllowed.value == Boolean.TrueString);
        }

        public void NotifyForwardingStateChanged(Object sender)
        {
            // sends the new info
            SendInfoToHMI(UPDATE_ZONE_BUTTONS, isForwarding.value == Boolean.TrueString);
        }

        public void NotifyConnectedStateChanged(Object sender)
        {
            // sends the new info
            SendInfoToHMI(UPDATE_ZONE_STATE, isConnected.value == Boolean.TrueString);
        }

        /// <summary>
        /// Success means a non-null array whose first element is a boolean true: {true} writes true
        /// into State_ForwardState, while {false}, {"ok"} or null resend the unchanged isForwarding
        /// value so the HMI buttons get the current direction.
        /// </summary>
        public void NotifyWriteForwardCommandSuccess(object sender, object[] success)
        {
            if (success != null && (success[0] is bool) && (bool)success[0] == true)
            {
                WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_ForwardState|ATB#command.state", true);
            }
            else
            {
                SendInfoToHMI(UPDATE_ZONE_BUTTONS, isForwarding.value == Boolean.TrueString);
            }
            // Sent after both outcomes, so the zone is re-enabled whether the command succeeded or
            // not.
            SendInfoToHMI(ENABLED_ZONE, true);
        }

        /// <summary>
        /// Mirrors the forward handler, except that success writes false into the same
        /// State_ForwardState, so forward sets it to true and reverse to false.
        /// </summary>
        public void NotifyWriteReverseCommandSuccess(object sender, object[] success)
        {
            if (success != null && (success[0] is bool) && (bool)success[0] == true)
            {
                WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#State_ForwardState|ATB#command.state", false);
            }
            else
            {
                SendInfoToHMI(UPDATE_ZONE_BUTTONS, isForwarding.value == Boolean.TrueString);
            }
            SendInfoToHMI(ENABLED_ZONE, true);
        }

        #endregion
    }
}
