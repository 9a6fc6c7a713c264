/*
 * Feeds a fault zone of the HMI panel with the current fault label, whether the device is in
 * fault, whether it is connected and whether a reset is allowed, plus a reset command.
 * Initialization resolves each state and the command by model path, subscribes change handlers and
 * registers them with the command panel manager. A reset request from the HMI, identified by the
 * full command path, is written to the model, and the command's result comes back to the HMI as a
 * boolean. ReleasePresenter detaches the state handlers and then defers to the base release.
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
    public class ATVRecentFaultZoneBusinessPresenter : ZoneBaseBusinessPresenter
    {
        // States
        // Path:MDL#Environment|CFG#ATVCommandState|PRM#State_CurrentFaultLabel|ATB#command.label
        State faultLabel;
        // Path:MDL#Environment|CFG#ATVCommandState|PRM#State_FaultLabel|ATB#command.label
        State mainFaultLabel;
        // Path : "MDL#Environment|CFG#States|CFG#DeviceStates|PRM#InFault|ATB#value"
        State isInFault;
        
        State isConnected;
        State resetAllowed;

        // Path : "MDL#Environment|CFG#ATVCommandState|PRM#Command_Reset|ATB#command.state"
        Command reset;

        /// <summary>
        /// Ids for SendInfoToHMI: the in-fault, connected and reset-allowed ids carry booleans,
        /// CURRENT_FAULT_LABEL_CHANGE carries a label string, and RESET_COMMAND_RESULT carries the
        /// reset command's first result value.
        /// </summary>
        private const string IN_FAULT_STATUS_CHANGE = "InFaultValueChange";
        private const string CURRENT_FAULT_LABEL_CHANGE = "CurrentFaultValueChange";
        private const string IS_CONNECTED_VALUE_CHANGE = "IsConnectedValueChange";
        private const string RESET_ALLOWED_VALUE_CHANGE = "ResetAllowedValueChange";
        private const string RESET_COMMAND_RESULT = "ResetCommandResult";

        protected override List<State> StatesPathToRegister()
        {
            List<State> state = new List<State>();

            // Each state is optional: an unresolved path leaves the field null, unsubscribed and
            // unregistered, and the handlers read their own field without a null check.
            faultLabel = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_CurrentFaultLabel|ATB#command.label");
            if (faultLabel != null)
            {
                faultLabel.stateChanged += new ZoneStateValueChangedHandler(NotifyCurrentFaultStateChanged);
                state.Add(faultLabel);
            }

            //Labels about current fault
            mainFaultLabel = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_FaultLabel|ATB#command.label");
            if (mainFaultLabel != null)
            {
                mainFaultLabel.stateChanged += new ZoneStateValueChangedHandler(NotifyCurrentFaultStateChanged);
                state.Add(mainFaultLabel);
            }

            // Unlike the other states, this one is read from the device state tree's value
            // attribute, not from the command state configuration.
            isInFault = RetreiveStateFromPath("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#InFault|ATB#value");
            if (isInFault != null)
            {
                isInFault.stateChanged += new ZoneStateValueChangedHandler(NotifyIsInFaultStateChanged);
                state.Add(isInFault);
            }

            isConnected = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            if (isConnected != null)
            {
                isConnected.stateChanged += new ZoneStateValueChangedHandler(NotifyConnectedStateChanged);
                state.Add(isConnected);
            }

            resetAllowed = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_ResetAllowed|ATB#command.state");
            if (resetAllowed != null)
            {
                resetAllowed.stateChanged += new ZoneStateValueChangedHandler(NotifyAllowedStateChanged);
                state.Add(resetAllowed);
            }

            return state;
        }

        protected override List<Command> CommandsPathToRegister()
        {
            List<Command> commands = new List<Command>();

            reset = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Reset|ATB#command.state");
            if (reset != null)
            {
                reset.commandChanged += new ZoneCommandValueChangedHandler(NotifyWriteResetCommandSuccess);
                // The service id is the name under which RegisterServiceIdCommands records the
                // reset command.
                reset.ServiceId = "ResetCommandService"; // To use command by service name
                commands.Add(reset);
            }

            return commands;
        }

        /// <summary>

        /// InitializePresenter method to init zone

        /// zone registration to the CommandPanelManager

        /// Register services which must be reveived from HMI

        /// </summary>

        public override bool InitializePresenter(string panelid)
        {
            bool initcorrect = false;
            // A null id returns false and leaves every field null.
            if (panelid != null)
            {
                //enregistre l'id du panel
                panelId = panelid;
                initcorrect = true;
                base.InitializePresenter(panelid);

                List<State> states = StatesPathToRegister();
                List<Command> commands = CommandsPathToRegister();
                // With no manager after base initialization, the states and command are subscribed
                // but not registered.
                if (_commandPanelManager != null)
                {
                    _commandPanelManager.RegisterZoneIdStates(states);
                    _commandPanelManager.RegisterServiceIdCommands(commands);
                }
            }
            return initcorrect;
        }

        public override bool ReleasePresenter()
        {
            // The extra test on the event only skips the removal when nothing is subscribed; a new
            // delegate with the same target and method compares equal, so -= removes the original
            // subscription.
            if (faultLabel != null && faultLabel.stateChanged != null)
            {
                faultLabel.stateChanged -= new ZoneStateValueChangedHandler(NotifyCurrentFaultStateChanged);
            }
            if (mainFaultLabel != null && mainFaultLabel.stateChanged != null)
            {
                mainFaultLabel.stateChanged -= new ZoneStateValueChangedHandler(NotifyCurrentFaultStateChanged);
            }
            if (isInFault != null && isInFault.stateChanged != null)
            {
                isInFault.stateChanged -= new ZoneStateValueChangedHandler(NotifyIsInFaultStateChanged);
            }
            // The command handler on reset is not detached here, only the state handlers are.
            if (isConnected != null)
            {
                isConnected.stateChanged -= new ZoneStateValueChangedHandler(NotifyConnectedStateChanged);
            }
            if (resetAllowed != null)
            {
                resetAllowed.stateChanged -= new ZoneStateValueChangedHandler(NotifyAllowedStateChanged);
            }
            // Base release runs last, after all state handlers are gone.
            return base.ReleasePresenter();
        }

        protected override UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            SetInfoRsp retVal = new SetInfoRsp(infoId);
            if (!string.IsNullOrEmpty(infoId))
            {
                // The HMI has to send the full command path as the info id; the write's result
                // becomes the response's Success, and any other id returns the response as
                // constructed.
                if (infoId == "MDL#Environment|CFG#ATVCommandState|PRM#Command_Reset|ATB#command.state")
                {
                    // Rreset command
                    retVal.Success = WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Reset|ATB#command.state", newValue);
                }
            }
            return retVal;
        }

        #region Notify HMI

        private void NotifyIsInFaultStateChanged(Object sender)
        {
            // sends the new info
            SendInfoToHMI(IN_FAULT_STATUS_CHANGE, isInFault.value == Boolean.TrueString);
        }

        /// <summary>
        /// Notify HMI about current (sub) fault changed
        /// </summary>
        private void NotifyCurrentFaultStateChanged(Object sender)
        {
            // The label string is forwarded as is, with no boolean conversion, so an empty or null
            // model value goes out unchanged.
            string faultLabelStr = faultLabel.value;
            SendInfoToHMI(CURRENT_FAULT_LABEL_CHANGE, faultLabelStr);
        }

        private void NotifyAllowedStateChanged(Object sender)
        {
            // sends the new info
            SendInfoToHMI(RESET_ALLOWED_VALUE_CHANGE, resetAllowed.value == Boolean.TrueString);
        }

        private void NotifyConnectedStateChanged(Object sender)
        {
            // sends the new info
            SendInfoToHMI(IS_CONNECTED_VALUE_CHANGE, isConnected.value == Boolean.TrueString);
        }

        private void NotifyWriteResetCommandSuccess(object sender, object[] serviceresult)
        {
            // Unlike the forward/reverse handlers there is no type check: index 0 must hold a
            // boolean, so {true} sends true and {false} sends false.
            SendInfoToHMI(RESET_COMMAND_RESULT, (bool)serviceresult[0]);
        }

        #endregion
    }
}
