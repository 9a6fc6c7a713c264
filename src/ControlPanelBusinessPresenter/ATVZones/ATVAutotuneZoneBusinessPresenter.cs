/*
 * Wraps four attributes of the extra-data parameter model as states and two as commands. It
 * subscribes to each one that resolves and registers them with the panel manager once base
 * initialization has loaded that model. State changes become one-element events for the screen,
 * with booleans read as text equal to "True". Set requests from the screen carry the full
 * attribute path as their id and write the autotune or clear command. The command result handlers
 * then refresh the zone buttons when the drive is not in fault, and ReleasePresenter removes every
 * subscription made during initialization.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Architecture;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using KernelInterfaces.Techno;
using GUILibraryInterfaces.UIPresenter;
using UIMessagesLibrary.UISpecificMessages;
using DeviceView.ControlPanel.Architecture;
using RENLAVO.SysDev.Architecture;
using DeviceView.ControlPanel.Common;
using ControlPanelBusinessPresenter.BaseZone;

namespace ControlPanelBusinessPresenter.ATVZones
{
    /// <summary>
    /// Runs and clears motor autotuning, and passes connection, fault, autotune-allowed and running
    /// states to the screen.
    /// </summary>
    public class ATVAutotuneZoneBusinessPresenter : ZoneBaseBusinessPresenter
    {
        /// <summary>
        /// The screen receives these string values, not the constant names; the fault event, for
        /// example, goes out as "IN_FAULT_VALUE_CHANGE".
        /// </summary>
        private const string UPDATE_ZONE_BUTTONS = "UPDATE_ZONE_BUTTONS";
        private const string IN_FAULT_STATUS_CHANGE = "IN_FAULT_VALUE_CHANGE";
        private const string AUTO_TUNE_ALLOWED_VALUE_CHANGE = "AUTO_TUNE_ALLOWED_VALUE_CHANGE";
        private const string MOTOR_RUNNING_STATUS_CHANGE="MOTOR_RUNNING_STATUS_CHANGE";

        /// <summary>
        /// Each field stays null when its path does not resolve, and a handler is only subscribed
        /// to a non-null state, so each state handler can read its own field's value.
        /// </summary>
        State isConnected;
        State isInFault;
        State autotuneAllowed;
        State motorRunning;
        Command autotune;
        Command autotune_Clr;



        protected override List<State> StatesPathToRegister()
        {
            List<State> states = new List<State>();

            this.isConnected = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_IsConnected|ATB#command.state");
            if (null != isConnected)
            {
                isConnected.stateChanged += this.NotifyConnectedStateChanged;

                states.Add(isConnected);
            }


            // The fault flag comes from the device states and their value attribute, unlike the
            // command.state attributes under ATVCommandState read by the other three.
            this.isInFault = RetreiveStateFromPath("MDL#Environment|CFG#States|CFG#DeviceStates|PRM#InFault|ATB#value");
            if (null != isInFault)
            {
                isInFault.stateChanged += this.NotifyIsInFaultStateChanged;

                states.Add(isInFault);
            }

            //Command State

            this.autotuneAllowed = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_AutotuneAllowed|ATB#command.state");
            if (null != autotuneAllowed)
            {
                autotuneAllowed.stateChanged += this.NotifyAllowedStateChanged;

                states.Add(autotuneAllowed);
            }

            // This is the same running attribute the active zone watches; each lookup builds a
            // separate State object around it.
            motorRunning = RetreiveStateFromPath("MDL#Environment|CFG#ATVCommandState|PRM#State_Running|ATB#command.state");
            if (null != motorRunning)
            {
                motorRunning.stateChanged += this.NotifyMotorRunningStateChanged;

                states.Add(motorRunning);
            }

            // Only resolved states are in the list, so it is empty, not null, when none of the
            // four paths exist.
            return states;
        }

        protected override List<Command> CommandsPathToRegister()
        {
            List<Command> commands = new List<Command>();


            //Command 

            autotune = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Autotune|ATB#command.state");
            if (null != autotune)
            {
                autotune.commandChanged += this.NotifyWriteAutotuneCommandSuccess;
                // The service id is set before the command is added, so it is in place when the
                // list is registered by service id.
                autotune.ServiceId = "AutotuneCommandService";
                commands.Add(autotune);
            }

            autotune_Clr = RetreiveCommandFromPath("MDL#Environment|CFG#ATVCommandState|PRM#Command_Autotune_CLR|ATB#command.state");
            if (null != autotune_Clr)
            {
                autotune_Clr.commandChanged += this.NotifyWriteAutotuneCommandClrSuccess;
                autotune_Clr.ServiceId = "AutotuneClearCommandService";
                commands.Add(autotune_Clr);
            }

            return commands;
        }

        /// <summary>
        /// A null id returns false with nothing looked up. An empty id gets past this check but
        /// makes the base throw ArgumentNullException, and a missing kernel makes it throw
        /// InvalidOperationException. The lookups need the base call first, since it loads the
        /// parameter model they read.
        /// </summary>
        public override bool InitializePresenter(string panelid)
        {
            bool result = false;

            if (panelid != null)
            {
                this.panelId = panelid;
                result = true;

                base.InitializePresenter(panelid);

                List<State> states = StatesPathToRegister();
                List<Command> commands = CommandsPathToRegister();

                // Without a panel manager the states and commands are still subscribed, just not
                // registered, and the method still returns true.
                if (null != _commandPanelManager)
                {
                    _commandPanelManager.RegisterZoneIdStates(states);
                    _commandPanelManager.RegisterServiceIdCommands(commands);
                }
            }
            return result;
        }

        public override bool ReleasePresenter()
        {

            if (null != isConnected)
            {
                isConnected.stateChanged -= NotifyConnectedStateChanged;
            }


            if (null != isInFault)
            {
                isInFault.stateChanged -= NotifyIsInFaultStateChanged;
            }

            if (null != autotuneAllowed)
            {
                autotuneAllowed.stateChanged -= NotifyAllowedStateChanged;
            }

            // An event field can be compared with null only inside its declaring type, so
            // commandChanged is a field-like member readable from here.
            if (null != autotune && null != autotune.commandChanged)
            {
                autotune.commandChanged -= NotifyWriteAutotuneCommandSuccess;
            }

            if (null != autotune_Clr && null != autotune_Clr.commandChanged)
            {
                autotune_Clr.commandChanged -= NotifyWriteAutotuneCommandClrSuccess;
            }

            if (null != motorRunning)
            {
                motorRunning.stateChanged -= NotifyMotorRunningStateChanged;
            }

            return base.ReleasePresenter();
        }

        protected override UiResponseMessage SetInfoIdValue(string infoId, object newValue)
        {
            // Unlike the active zone, set requests here use the full attribute path as their info
            // id, built from this prefix.
            const string INFOID = "MDL#Environment|CFG#ATVCommandState|PRM#";

            SetInfoRsp rsp = new SetInfoRsp(infoId);


            if (!string.IsNullOrEmpty(infoId))
            {
                switch (infoId)
                {
                    // INFOID is a const, so the concatenation is a constant expression allowed as
                    // a case label; it spells exactly the path written below.
                    case INFOID + "Command_Autotune|ATB#command.state":
                        // Success is always true here, because WriteCommand_StateInExtraPM never
                        // returns false.
                        rsp.Success = WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Autotune|ATB#command.state", newValue);

                        break;

                    case INFOID + "Command_Autotune_CLR|ATB#command.state":
                        rsp.Success = WriteCommand_StateInExtraPM("MDL#Environment|CFG#ATVCommandState|PRM#Command_Autotune_CLR|ATB#command.state", newValue);
                        break;

                    // Unmatched ids, like a null or empty id, return the response without setting
                    // Success. GetInfoIdValue is not overridden, so get requests answer only
                    // "IsPS3FDT".
                    default:
                        break;

                }
            }


            return rsp;
        }

        #region Notify Methods


        /// <summary>
        /// State text other than "True", including null, is sent as false.
        /// </summary>
        private void NotifyConnectedStateChanged(object sender)
        {

            SendInfoToHMI(UPDATE_ZONE_BUTTONS, (isConnected.value == bool.TrueString));


        }


        private void NotifyIsInFaultStateChanged(object sender)
        {

            SendInfoToHMI(IN_FAULT_STATUS_CHANGE, (isInFault.value == bool.TrueString));


        }

        private void NotifyAllowedStateChanged(object sender)
        {

            SendInfoToHMI(AUTO_TUNE_ALLOWED_VALUE_CHANGE, (autotuneAllowed.value == bool.TrueString));

        }

        private void NotifyMotorRunningStateChanged(object sender)
        {
            SendInfoToHMI(MOTOR_RUNNING_STATUS_CHANGE, (motorRunning.value == bool.TrueString));
               
        }

        /// <summary>
        /// Buttons are updated only when the fault state reads exactly "False"; while in fault, or
        /// with the state unread, nothing is sent.
        /// </summary>
        private void NotifyWriteAutotuneCommandSuccess(object sender, object[] serviceresult)
        {
            // Relies on isInFault having resolved at initialization, since its value is read here
            // without a null check.
            if (isInFault.value == bool.FalseString)
                SendInfoToHMI(UPDATE_ZONE_BUTTONS, isInFault.value == bool.FalseString);
        }

        /// <summary>
        /// Follows the same rule as the autotune handler and likewise ignores serviceresult, so a
        /// failed clear refreshes the buttons just as a successful one does. Example: if InFault
        /// reads "False", UPDATE_ZONE_BUTTONS is sent with true; if it reads "True", nothing is
        /// sent.
        /// </summary>
        private void NotifyWriteAutotuneCommandClrSuccess(object sender, object[] serviceresult)
        {
            if (isInFault.value == bool.FalseString)
                SendInfoToHMI(UPDATE_ZONE_BUTTONS, isInFault.value == bool.FalseString);
        }


        #endregion

    }
}
